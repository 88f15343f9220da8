/*
 * Reads and writes a unit's configuration over the network and describes a unit as XML, turning
 * failures into FaultException<ConnectivityFault> with distinct FaultCode values. Each
 * configuration call first runs IsUnitReachable, which parses the address and asks
 * ConnectionAvailable to locate the unit, yielding its MAC address. The address, port, credentials
 * and that MAC are then handed to a new ConfigBaseServices, which also receives the IPOType held
 * on this instance. The overloads taking a type string store it in IPOType before delegating, so
 * the type stays set for later calls on the same instance. GetUnitDetails uses the same lookup but
 * writes the located unit's fields into an in-memory XML document.
 */
#region using Directives

using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Security;
using System.ServiceModel;

using IPOConfigService.Service.Interface;
using IPOConfigService.Service.FaultContracts;
using FaultCode = IPOConfigService.Service.FaultContracts.FaultCode;
using IPOConfigService.Utilities;

using Galdevia.IPO.ConfigBaseServices;
using Galdevia.IPO.ConfigBaseServices.Exceptions;

using System.Net.Sockets;
#endregion

namespace IPOConfigService.Service
{
    /// <summary>
    /// Implements IConfigurationService; its only instance state is the IPOType value that is
    /// copied into each ConfigBaseServices this class creates.
    /// </summary>
    public class IPOfficeService : IConfigurationService
    {
        #region Private Variables
        /// <summary>
        /// Starts empty, so calls made before any type is set pass an empty IPOType to
        /// ConfigBaseServices.
        /// </summary>
        private string ipoType = string.Empty;
        #endregion Private Variables
        #region Public Methods

        /// <summary>
        /// Read by both configuration methods and written by the overloads that take IPOfficeType,
        /// so a value set by one call carries over to every later call on this instance.
        /// </summary>
        public string IPOType
        {
            get { return ipoType; }
            set { ipoType = value; }
        }
        /// <summary>
        /// This method will retrieve the relevant BUC.
        /// </summary>
        /// <param name="unitIPAddress">The address of the unit we want the BUC from</param>
        /// <param name="portNumber">The valid port number of the unit</param>
        /// <param name="accountName">The name of the account allowed to retrieve
        /// the BUC</param>
        /// <param name="accountPassword">The valid password associated with the 
        /// account</param>
        /// <returns>The configuration data</returns>

        public string GetUnitConfiguration(string unitIPAddress, int portNumber,
                                    string accountName, string accountPassword)
        {
            // Stays empty unless the reachable branch runs, and every other path ends in a throw,
            // so an empty return only comes from the base service itself.
            string configurationData = string.Empty;
            ConfigBaseServices ConfigBaseService = null;
            try
            {

                ConfigBaseService = new ConfigBaseServices();
                // Must be copied before the base call, since a new ConfigBaseServices is built per
                // request and does not see this instance's type otherwise.
                ConfigBaseService.IPOType = IPOType;
                string macAddress = "";
                // The reachability check runs first because it both parses the address and
                // supplies the MAC address the base service needs; a bad address string such as
                // "abc" throws FormatException here and lands in the IPFormatFault branch.
                if (IsUnitReachable(unitIPAddress, out macAddress))
                {
                    // The address is parsed a second time here; it cannot fail at this point
                    // because IsUnitReachable already parsed the same string.
                    configurationData = ConfigBaseService.GetUnitConfiguration(IPAddress.Parse(unitIPAddress),
                                                                                portNumber, accountName, accountPassword, macAddress);
                }
                else
                {
                    // Covers both a unit that does not answer and a lookup that reports success
                    // without a located unit, since IsUnitReachable returns false in each case.
                    ConnectivityFault fault = new ConnectivityFault();
                    fault.Operation = "Get Unit Configuration";
                    fault.ProblemType = FaultCode.UnitNotReachable;
                    fault.InnerExceptionMessage = "Unit not reachable using supplied IP Address and port number";

                    FaultReason reason = new FaultReason("Connection failed to be established");
                    throw new FaultException<ConnectivityFault>(fault, reason);
                }


            }
            catch (FormatException formatException)
            {
                // Raised by IPAddress.Parse for a malformed string; a null address throws
                // ArgumentNullException instead, which this method has no branch for, so it
                // reaches the general branch and becomes a GeneralFault.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "The supplied IP Address is not valid";
                fault.ProblemType = FaultCode.IPFormatFault;
                fault.InnerExceptionMessage = "The IP Address format is not valid";

                FaultReason reason = new FaultReason(formatException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (IPOCommuncationException ipoException)
            {
                // Errors reported by the base services keep their own message as both the fault
                // detail and the reason.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "Connectivity";
                fault.ProblemType = FaultCode.FailedToConnect;
                fault.InnerExceptionMessage = ipoException.Message.ToString();

                FaultReason reason = new FaultReason(ipoException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (SocketException se)
            {
                // Socket errors from the lookup or the base call map to
                // ConnectionFailedToBeEstablished rather than FailedToConnect.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "Connectivity";
                fault.ProblemType = FaultCode.ConnectionFailedToBeEstablished;
                fault.InnerExceptionMessage = se.Message;

                FaultReason reason = new FaultReason(se.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (FaultException<ConnectivityFault>)
            {
                // This branch has to stay ahead of the Exception branch so the UnitNotReachable
                // fault thrown inside the try leaves unchanged instead of being rewrapped as a
                // GeneralFault.
                throw;
            }
            catch (Exception generalException)
            {
                // Anything not matched above, including a null address, ends here with the
                // original message as both detail and reason.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "General Error";
                fault.ProblemType = FaultCode.GeneralFault;
                fault.InnerExceptionMessage = generalException.Message;

                FaultReason reason = new FaultReason(generalException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            finally
            {
                if (ConfigBaseService != null)
                {
                    ConfigBaseService = null;
                }
            }
            // Only reached when the base call returned normally.
            return configurationData;
        }


        /// <summary>
        /// This method will write to the unit the relevant BUC and 
        /// the Batch flag if the data to write is a batch transaction or not
        /// </summary>
        /// <param name="unitIPAddress">The address of the unit we want the BUC from</param>
        /// <param name="portNumber">The valid port number of the unit</param>
        /// <param name="accountName">The name of the account allowed to retrieve
        /// the BUC</param>
        /// <param name="accountPassword">The valid password associated with the 
        /// account</param>
        /// <param name="configurationData"> The BUC which we need to write to the IP
        /// Office</param>
        /// <param name="batchTransaction"> A bool indicating whether this is a batch
        /// transaction or not </param>
        /// <returns>The result of the write</returns>

        public string SetUnitConfiguration(string unitIPAddress, int portNumber,
                                    string accountName, string accountPassword,
                                    string configurationData, bool batchTransaction)
        {
            ConfigBaseServices ConfigBaseService = null;
            string SetResult = string.Empty;
            try
            {
                ConfigBaseService = new ConfigBaseServices();
                // As in the read path, the per-request base service gets the type currently stored
                // on this instance.
                ConfigBaseService.IPOType = IPOType;
                string macAddress = "";
                // Parsing and the MAC lookup happen here before any data is sent, so an
                // unreachable unit is refused without contacting the base service.
                if (IsUnitReachable(unitIPAddress, out macAddress))
                {
                    // The MAC from the lookup is passed together with the batch flag; whatever
                    // text the base service returns is handed back unchanged.
                    SetResult = ConfigBaseService.SetUnitConfiguration(configurationData, IPAddress.Parse(unitIPAddress),
                                                   portNumber, accountName, accountPassword,
                                                   macAddress, batchTransaction);
                }
                else
                {
                    ConnectivityFault fault = new ConnectivityFault();
                    fault.Operation = "Get Unit Configuration";
                    fault.ProblemType = FaultCode.UnitNotReachable;
                    fault.InnerExceptionMessage = "Unit not reachable using supplied IP Address and port number";

                    FaultReason reason = new FaultReason("Connection failed to be established");
                    throw new FaultException<ConnectivityFault>(fault, reason);
                }
            }
            catch (ArgumentNullException argumentNullException)
            {
                // Unlike the read path, this method gives null arguments their own SettingNull
                // fault; that covers a null address from IPAddress.Parse and any
                // ArgumentNullException raised by the base call.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "The supplied IP Address is not valid";
                fault.ProblemType = FaultCode.SettingNull;
                fault.InnerExceptionMessage = "The argument was null";

                FaultReason reason = new FaultReason(argumentNullException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (FormatException formatException)
            {
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "The supplied IP Address is not valid";
                fault.ProblemType = FaultCode.IPFormatFault;
                fault.InnerExceptionMessage = "The IP Address format is not valid";

                FaultReason reason = new FaultReason(formatException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (IPOCommuncationException ipoException)
            {
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "Connectivity";
                fault.ProblemType = FaultCode.FailedToConnect;
                fault.InnerExceptionMessage = ipoException.Message.ToString();

                FaultReason reason = new FaultReason(ipoException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (SocketException se)
            {
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "Connectivity";
                fault.ProblemType = FaultCode.ConnectionFailedToBeEstablished;
                fault.InnerExceptionMessage = se.Message;

                FaultReason reason = new FaultReason(se.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (FaultException<ConnectivityFault>)
            {
                // Kept ahead of the Exception branch for the same reason as in the read method:
                // the unreachable fault must pass through with its UnitNotReachable code.
                throw;
            }
            catch (Exception generalException)
            {
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "General Error";
                fault.ProblemType = FaultCode.GeneralFault;
                fault.InnerExceptionMessage = generalException.Message;

                FaultReason reason = new FaultReason(generalException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            finally
            {
                if (ConfigBaseService != null)
                {
                    ConfigBaseService = null;
                }
            }
            return SetResult;
        }

        /// <summary>
        /// This method will Get the Unit details
        /// </summary>
        /// <param name="unitIPAddress">IP Address</param>
        /// <returns>Whois data</returns>

        public string GetUnitDetails(string unitIPAddress)
        {
            // Set only when the unit cannot be reached, so the error XML is still produced and
            // read back before the fault is thrown.
            bool whoIsError = false;
            string whoIsData = "";
            // The writer fills this stream and the reader drains it; all three are closed in the
            // finally block.
            MemoryStream resultStream = new MemoryStream();
            // Created before anything is written; it reads only what is present once the position
            // is reset further down.
            StreamReader streamReader = new StreamReader(resultStream);
            XmlWriterSettings settings = new XmlWriterSettings();
            // The parameterless UTF8Encoding emits no byte-order mark, so the text read back
            // starts directly with the XML declaration.
            UTF8Encoding encoding = new UTF8Encoding();
            settings.Encoding = encoding;
            XmlWriter xmlWriter = XmlWriter.Create(resultStream, settings);
            try
            {

                // A malformed string throws FormatException and a null one ArgumentNullException,
                // each handled by its own branch below.
                IPAddress address = IPAddress.Parse(unitIPAddress);

                IPOConfigService.Utilities.ConnectionAvailable.LocatedIPOffice LocatedIPOfficeUnit = null;

                IPOConfigService.Utilities.ConnectionAvailable connectionAvailable = new ConnectionAvailable();
                // Unlike the configuration calls, the located unit is used in full here rather
                // than only its MAC.
                if (connectionAvailable.IsUnitReachable(address, out LocatedIPOfficeUnit))
                {

                    // If the lookup succeeds without a located unit nothing is written, no error
                    // flag is set, and the method returns an empty string.
                    if (LocatedIPOfficeUnit != null)
                    {

                        // Produces one IPOfficeUnitDetails root holding six child elements with
                        // the unit's name, address, type, version, MAC and mode.
                        xmlWriter.WriteStartDocument();
                        xmlWriter.WriteStartElement("IPOfficeUnitDetails");
                        xmlWriter.WriteElementString("UnitName", LocatedIPOfficeUnit.Name);
                        xmlWriter.WriteElementString("IPAddress", LocatedIPOfficeUnit.IPAddress);
                        xmlWriter.WriteElementString("Type", LocatedIPOfficeUnit.Type);
                        xmlWriter.WriteElementString("Version", LocatedIPOfficeUnit.Version);
                        xmlWriter.WriteElementString("MacAddress", LocatedIPOfficeUnit.Mac);
                        xmlWriter.WriteElementString("Mode", LocatedIPOfficeUnit.Mode);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndDocument();
                        // The writer buffers output, so it must be flushed before the stream is
                        // read or the reader can get a partial or empty document.
                        xmlWriter.Flush();

                    }
                }
                else
                {
                    // Writes a document of the same root shape but with a single Error element,
                    // which becomes the fault's detail text below.
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("IPOfficeUnitDetails");
                    xmlWriter.WriteElementString("Error", "Unit not reachable on address");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();

                    whoIsError = true;
                }

                // Writing leaves the position at the end of the stream; without rewinding,
                // ReadToEnd would return an empty string.
                resultStream.Position = 0;
                whoIsData = streamReader.ReadToEnd();

                // The fault is thrown only after the XML is read so its InnerExceptionMessage
                // carries the whole error document; no catch branch here matches it, so it leaves
                // the method unchanged, as do exceptions of unlisted types.
                if (whoIsError)
                {
                    ConnectivityFault fault = new ConnectivityFault();
                    fault.Operation = "Whois Attempt on :" + unitIPAddress;
                    fault.ProblemType = FaultCode.UnitNotReachable;
                    fault.InnerExceptionMessage = whoIsData;

                    FaultReason reason = new FaultReason("Failed to connect");
                    throw new FaultException<ConnectivityFault>(fault, reason);

                }
            }
            catch (SocketException se)
            {
                // Socket errors during the lookup carry the attempted address in the operation
                // text.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "Whois Attempt on :" + unitIPAddress;
                fault.ProblemType = FaultCode.ConnectionFailedToBeEstablished;
                fault.InnerExceptionMessage = se.Message;

                FaultReason reason = new FaultReason(se.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (ArgumentNullException argumentNullException)
            {
                // Here the exception's own message is used as the detail, where
                // SetUnitConfiguration uses fixed text.
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "The supplied IP Address is not valid";
                fault.ProblemType = FaultCode.SettingNull;
                fault.InnerExceptionMessage = argumentNullException.Message;

                FaultReason reason = new FaultReason(argumentNullException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            catch (FormatException formatException)
            {
                ConnectivityFault fault = new ConnectivityFault();
                fault.Operation = "The supplied IP Address is not valid";
                fault.ProblemType = FaultCode.IPFormatFault;
                fault.InnerExceptionMessage = formatException.Message;

                FaultReason reason = new FaultReason(formatException.Message);
                throw new FaultException<ConnectivityFault>(fault, reason);
            }
            finally
            {
                // Runs on every path, including after a fault, releasing the writer, the reader
                // and finally the underlying stream.
                xmlWriter.Close();
                streamReader.Close();
                resultStream.Close();
            }

            // Holds the unit XML on success, or an empty string when the lookup succeeded without
            // a located unit.
            return whoIsData;
        }




        /// <summary>
        /// This method will retrieve the relevant BUC.
        /// </summary>
        /// <param name="unitIPAddress">The address of the unit we want the BUC from</param>
        /// <param name="portNumber">The valid port number of the unit</param>
        /// <param name="accountName">The name of the account allowed to retrieve
        /// the BUC</param>
        /// <param name="accountPassword">The valid password associated with the 
        /// account</param>
        /// <returns>The configuration data</returns>
        /// 
        public string GetUnitConfiguration(string unitIPAddress, int portNumber,
                                   string accountName, string accountPassword,
                                   string IPOfficeType)
        {
            String getUnitConfigurationResult = string.Empty;
            try
            {
                // Storing the type on the instance is how it reaches the four-argument overload,
                // which copies IPOType into its ConfigBaseServices; the value remains after this
                // call returns.
                IPOType = IPOfficeType;
                // Faults raised by the delegated call already carry their ConnectivityFault
                // detail.
                getUnitConfigurationResult = GetUnitConfiguration(unitIPAddress, portNumber,
                                                                 accountName, accountPassword);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return getUnitConfigurationResult;
        }


        /// <summary>
        /// This method will write to the unit the relevant BUC and 
        /// the Batch flag if the data to write is a batch transaction or not
        /// </summary>
        /// <param name="unitIPAddress">The address of the unit we want the BUC from</param>
        /// <param name="portNumber">The valid port number of the unit</param>
        /// <param name="accountName">The name of the account allowed to retrieve
        /// the BUC</param>
        /// <param name="accountPassword">The valid password associated with the 
        /// account</param>
        /// <param name="configurationData"> The BUC which we need to write to the IP
        /// Office</param>
        /// <param name="batchTransaction"> A bool indicating whether this is a batch
        /// transaction or not </param>
        /// <returns>The result of the write</returns>
        /// 
        public string SetUnitConfiguration(string unitIPAddress, int portNumber,
                                   string accountName, string accountPassword,
                                   string configurationData, bool batchTransaction,
                                   string IPOfficeType)
        {
            String setUnitConfigurationResult = string.Empty;
            try
            {
                // Same pattern as the read overload: the type is written to the shared field
                // before the six-argument overload reads it.
                IPOType = IPOfficeType;
                setUnitConfigurationResult = SetUnitConfiguration(unitIPAddress, portNumber,
                                                                 accountName, accountPassword,
                                                                 configurationData, batchTransaction);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return setUnitConfigurationResult;
        }
        #endregion Public Methods

        /// <summary>
        /// Determines whether unit is available
        /// </summary>
        /// <param name="unitIPAddress">The IPOffice Unit.</param>
        /// <returns>If unit available returns true</returns>
        /// 
        internal bool IsUnitReachable(string unitIPAddress, out string macAddress)
        {
            // Parsing happens here first, so callers receive FormatException or
            // ArgumentNullException from this line before any network work.
            IPAddress address = IPAddress.Parse(unitIPAddress);
            ConnectionAvailable connectionAvailable = new ConnectionAvailable();
            // Filled by the lookup; only its Mac value is used by this method.
            IPOConfigService.Utilities.ConnectionAvailable.LocatedIPOffice LocatedIPOfficeUnit = null;
            string mac = "";
            // Returns true only when the lookup succeeds and yields a unit, so the out value is a
            // real MAC whenever the result is true.
            if (connectionAvailable.IsUnitReachable(address, out LocatedIPOfficeUnit))
            {
                if (LocatedIPOfficeUnit != null)
                {
                    macAddress = LocatedIPOfficeUnit.Mac;
                    return true;
                }
                else
                {
                    // A successful lookup without a located unit is treated as unreachable and the
                    // MAC is left empty.
                    macAddress = mac;
                    return false;
                }
            }
            // The out parameter must be assigned on every path, so the failed lookup also hands
            // back an empty MAC.
            macAddress = mac;
            return false;
        }
    }
}
