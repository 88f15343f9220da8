/*
 * Wraps a ManagedCfgSystem, validates it, compares it with another system configuration, and
 * reports the findings as XML that Serializer builds from a shared ErrorInfo. Validate collects
 * field errors, adds system-level warnings and a size-limit check. isCompatibleWithSystem compares
 * unit layout, firmware, LAN addresses, voicemail support and SNMP. Both methods reset _errorInfo
 * before filling it, so it holds only the outcome of the latest call. LogWriter must be set before
 * isCompatibleWithSystem runs, because that method logs each finding and also logs in its
 * exception handler.
 */
using System;
using System.Collections;
using System.IO;

namespace ManagerUtilities
{
    /// <summary>
    /// Class: SystemConfig 
    /// Purpose: wrapper for ManagedCfgSystem
    /// </summary>
    partial class SystemConfig
    {
        private ManagedCfgSystem _system;

        private System.IO.MemoryStream _inputStream;
        private System.IO.MemoryStream _outputStream;
        private ErrorInfo _errorInfo;
        private UtilLogWriter _ulw;
        // ----------- Constructor ----------------
        public SystemConfig()
        {
            try
            {
                // Any exception from createSystem is rethrown with a bare throw, so the caller
                // sees the original stack trace and no half-built object is returned.
                createSystem();

                _inputStream = null;
                _outputStream = null;
                _errorInfo = null;
            }
            catch (Exception e)
            {
                String error = e.Message;
                throw;

            }
        }
        public MemoryStream GetConfigStream()
        {
            // Only the first call saves; later calls, including the size check in Validate, reuse
            // that stream and do not reflect changes made to _system afterwards.
            if (_outputStream == null)
            {
                _outputStream = new MemoryStream();
                _system.SaveConfigStream(_outputStream);
            }
            return _outputStream;
        }
        public string Validate(ref Boolean anyProblems)  
        {
            String serError = String.Empty;
            anyProblems = false;

            // The returned list can hold both errors and warnings; the two system warnings below
            // are appended to it so they go through the same copy into ErrorInfo.
            ArrayList validationErrors = _system.ValidateAllFields(); // errors and warnings list
            ArrayList blockingErrors = new ArrayList(); //blocking errors (warnings demoted to errors) list
            
            if (_system.RequiresReboot)
            { // add a non-blocking warning
                validationErrors.Add(new ValidationErrorInfo(_system, ValidationErrorType.Warning,
                    "System", ValidationException.ErrorMessage("CSMRequiresReboot")));
            }
            if (_system.SpecialControl || _system.LocalAlteration)
            {// add a non-blocking warning
                validationErrors.Add(new ValidationErrorInfo(_system, ValidationErrorType.Warning,
                    "System", ValidationException.ErrorMessage("CSMConfigAlteredElsewhere")));
            }
            if (validationErrors.Count > 0)
            {
                // ack errors/warnings to allow demotion of some warnings
                if (_errorInfo != null)
                    _errorInfo.Clear();
                else
                    _errorInfo = new ErrorInfo();

                foreach (ValidationErrorInfo err in validationErrors)
                    _errorInfo.AddError(err.Field, err.Error, err.ErrorType);
            }
            // Together with the block above, this leaves _errorInfo holding only this run's
            // entries: refilled when there were findings, created empty or cleared when there were
            // none.
            if (_errorInfo == null)
                _errorInfo = new ErrorInfo();
            else if (validationErrors.Count == 0)
                _errorInfo.Clear();

            //new check for max CFG size
            //retrieve device's max cfg size

            int maxSize = _system.MaxConfigFileSize;
            // Compares the serialised length with the device limit; with a limit of 100000, a
            // 100001-byte stream adds an error while exactly 100000 passes.
            if (this.GetConfigStream().Length > maxSize)
            {
                _errorInfo.AddError("Max size check", "Merged CFG is too big for this device", ValidationErrorType.Error);
            }

            // anyProblems follows ErrorInfo.HasAnyProblems, and XML is built only in that case;
            // with no problems the method returns String.Empty.
            Byte blocking = (_errorInfo.HasAnyProblems() ? (byte)1 : (byte)0); 
            anyProblems = (blocking != 0);
            if (blocking != 0)
            {
                serError = new Serializer().Serialize(_errorInfo);
            }
            return serError;

        }
        public unsafe Boolean isCompatibleWithSystem(ManagedCfgSystem anotherSys, int backupSize, ref bool anyProblems, ref string error)
        {
            //
            //source object must pass all tests. 
            //conditions for hardware mismatch only if control unit (device #1) does not match
            //or if expansion units are missing or have another device types 
            //
            Boolean ret = true;
            anyProblems = false;
            ValidationErrorType errorType; //for unit check - device type, error if device number is 1, warning otherwise
            ManagedCfgUnit sourceUnit = null; //_system's unit
            ManagedCfgUnit sinkUnit = null; //anotherSys's unit
            System.Collections.ArrayList sourceUnits = null, sinkUnits = null;
            try
            {
                error = String.Empty;
                if (_errorInfo != null)
                    _errorInfo.Clear();
                else
                    _errorInfo = new ErrorInfo();
                //check 
                int maxSize = anotherSys.MaxConfigFileSize;
                // backupSize is checked against anotherSys's own limit; exceeding it records an
                // error, but the other checks still run.
                if (backupSize > maxSize)
                {
                    _ulw.Log("Compatibility check::" + "Stored CFG is too big for this device");
                    _errorInfo.AddError("Compatibility check", "Stored CFG is too big for this device", ValidationErrorType.Error);
                }

                // Units are matched by device number, not by list position: each of _system's
                // units is looked up in anotherSys with GetUnitRecordByDeviceNo.
                sourceUnits = _system.Units();
                sinkUnits = anotherSys.Units();
                //Unit count must be the same
                if (sourceUnits.Count != sinkUnits.Count)
                {
                    _ulw.Log("Compatibility check::" + "Hardware mis-match detected. Different number of units.");
                    _errorInfo.AddError("Compatibility check","Hardware mis-match detected. Different number of units.", ValidationErrorType.Warning);
                }
                

                // The loop stops at the first unit mismatch, so at most one unit finding is
                // recorded. Example: if _system has devices 1 and 2 and anotherSys has only device
                // 1, a count warning is added, then device 2 is not found and gives a warning
                // rather than an error, because its number is not 1.
                for (int i = 0; i < sourceUnits.Count; i++)
                {
                    sourceUnit = (ManagedCfgUnit)sourceUnits[i];
                    int devNo = sourceUnit.DevNo;
                    sinkUnit = anotherSys.GetUnitRecordByDeviceNo(devNo);
                    errorType = ValidationErrorType.Warning;
                    if (devNo == 1)
                        errorType = ValidationErrorType.Error;
                    if (sinkUnit != null)
                    {
                        if (sourceUnit.DevType != sinkUnit.DevType)
                        {
                            if (devNo == 1)
                            {
                                _ulw.Log("Compatibility check::" + "Hardware (device-type) mis-match detected.");
                                _errorInfo.AddError("Compatibility check","Hardware mis-match detected. Different control unit.", errorType);
                                break;
                            }
                            else
                            {
                                _ulw.Log("Compatibility check::" + "Hardware mis-match detected. Different control unit.");
                                _errorInfo.AddError("Compatibility check", "Hardware (device-type) mis-match detected", errorType);
                                break;
                            }
                        }
                        // A firmware version difference is always a warning, even for device 1,
                        // and it also ends the loop.
                        if (sourceUnit.Version != sinkUnit.Version)
                        {
                            _ulw.Log("Compatibility check::" + "Firmware mis-match detected.");
                            _errorInfo.AddError("Compatibility check", "Firmware mis-match detected", ValidationErrorType.Warning);
                            break;
                        }
                    }
                    else
                    {
                        _ulw.Log("Compatibility check::" + "Hardware (device number )mis-match detected.");
                        _errorInfo.AddError("Compatibility check", "Hardware (device number )mis-match detected.", errorType);
                        break;
                    }

                }

                // The addresses are compared as strings, and a difference only warns.
                if (_system.Lan1.IPAddress.ToString() != anotherSys.Lan1.IPAddress.ToString())
                {
                    _ulw.Log("Compatibility check::" + "LAN1 IPAddress being changed.");
                    _errorInfo.AddError("Compatibility check", "LAN1 IPAddress being changed", ValidationErrorType.Warning);
                }
                // LAN2 is checked only when _system has it; if anotherSys lacks LAN2, that alone
                // is warned about and the addresses are not compared.
                if (_system.IsLan2Applicable)
                {
                    if (!anotherSys.IsLan2Applicable)
                    {
                        _ulw.Log("Compatibility check::" + "Stored CFG has LAN2");
                        _errorInfo.AddError("Compatibility check", "Stored CFG has LAN2", ValidationErrorType.Warning);
                    }
                    else if (_system.Lan2.IPAddress.ToString() != anotherSys.Lan2.IPAddress.ToString())
                    {
                        _ulw.Log("Compatibility check::" + "LAN2 IPAddress being changed");
                        _errorInfo.AddError("Compatibility check", "LAN2 IPAddress being changed", ValidationErrorType.Warning);
                    }
                }
                // Runs only when anotherSys has auto attendants. If all four GodSystem isNoLocalVM
                // checks are false, the device-support warning is added; otherwise the check moves
                // on to whether _system uses integral voicemail.
                if (anotherSys.AutoAttendants().Count > 0)
                {
                    if (!_system.GodSystem->isNoLocalVM_IPSE() && !_system.GodSystem->isNoLocalVM_IPS_ENORTEL() &&
                           !_system.GodSystem->isNoLocalVM_IP500_VM() && !_system.GodSystem->isNoLocalVM_IPSECQ())
                    {
                        _ulw.Log("Compatibility check::" + "VM/AA not supported by device");
                        _errorInfo.AddError("Compatibility check", "VM/AA not supported by device", ValidationErrorType.Warning);
                    }
                    else
                    {
                        if (!_system.Voice.VoicemailModeIntegral)
                        {
                            _ulw.Log("Compatibility check::" + "Embedded Voicemail is not configured in the device");
                            _errorInfo.AddError("Compatibility check", "Embedded Voicemail is not configured in the device", ValidationErrorType.Warning);
                        }
                    }
                }
                if (anotherSys.SNMP.SNMPServerEnable == false)
                {
                    _ulw.Log("Compatibility check::" + "SNMP disabled in stored CFG");
                    _errorInfo.AddError("Compatibility check", "SNMP disabled in stored CFG", ValidationErrorType.Warning);
                }

                // Unlike Validate, XML is built even when nothing was found, so error holds a
                // serialised empty ErrorInfo rather than an empty string.
                error = new Serializer().Serialize(_errorInfo);
            }
            catch (System.Exception e)
            {
                // On an exception, the message replaces any XML and the method returns false; a
                // null _ulw would make the log call here throw again.
                error = e.Message;
                anyProblems = true;
                ret = false;
                _ulw.Log(error);

            }
            // This runs after the handler and overwrites anyProblems with the state of _errorInfo,
            // so after an exception it reports only the findings recorded before the failure; the
            // false return is what signals the exception.
            anyProblems = (_errorInfo.HasAnyProblems());
            return ret;
        }

        public ManagedCfgSystem System
        {
            get
            {
                return _system;
            }
        }
        public UtilLogWriter LogWriter
        {
            set
            {
                _ulw = value;
            }

        }
    }
}
