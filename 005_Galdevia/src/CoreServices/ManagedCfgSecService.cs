/*
 * Presents a native security service record as a managed object. The service type, GUIDs,
 * administration source and security level are read and written directly through the held pointer.
 * Four list properties build the access rights a user may be granted for the service. Each right
 * is a ServiceAccessDetails that pairs a bit value with a label from the CoreServicesResources
 * resource set. Which rights appear depends on the service type and on Version, which comes from
 * the owning ManagedCfgSecurity. An object built without one is treated as version 0.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Resources;


namespace CoreServices
{
    public class ManagedCfgSecService : CManagedSecurityRecord
    {
        /// <summary>
        /// The native record behind every property. No member checks it for null, so both
        /// constructors must be given a valid pointer.
        /// </summary>
        unsafe CfgSecService* m_CfgSecService = null;
        ManagedCfgSecurity m_Security = null;

        /// <summary>
        /// Leaves m_Security null. Version then reads 0, ManagedSecurity returns null, and the
        /// hosted-operation web services rights are never offered.
        /// </summary>
        unsafe public ManagedCfgSecService(CfgSecService* cfgSecService)
            : base(null, ManagedRecordType.mRecordSecDomain, (ConfigObj*)cfgSecService)
        {
            m_Security = null;
            m_CfgSecService = cfgSecService;
        }
        /// <summary>
        /// Both constructors hand the base class the same record type and the record pointer cast
        /// to ConfigObj*. They differ only in whether a security object is kept.
        /// </summary>
        unsafe public ManagedCfgSecService(ManagedCfgSecurity security, CfgSecService* cfgSecService)
            : base(security, ManagedRecordType.mRecordSecDomain, (ConfigObj*)cfgSecService)
        {
            m_Security = security;
            m_CfgSecService = cfgSecService;
        }

        /// <summary>
        /// Returns the security object given at construction, or null when the one-argument
        /// constructor was used.
        /// </summary>
        public ManagedCfgSecurity ManagedSecurity
        {
            get
            {
                return (m_Security);
            }
        } //ManagedSecurity

        /// <summary>
        /// The version of the security configuration that holds the service (its SecurityConfigVer),
        /// 0 without one. The rights offered depend on it.
        /// </summary>
        public ushort Version
        {
            get
            {
                return (m_Security != null) ? m_Security.SecurityConfigVer : (ushort)0;
            }
        } //Version

        /// <summary>
        /// Returns nine fixed masks, each paired with the label under its resource key, but only
        /// when the record's service type is Configuration. Every other type gets an empty list.
        /// Version plays no part here.
        /// </summary>
        public unsafe ArrayList PermissibleOperatorRights
        {
            get
            {
                ArrayList alAccessRights = new ArrayList();
                if (m_CfgSecService->ServiceType == (Int32)ServiceId.Configuration)
                {
                    // Populate valid set of rights
                    ResourceManager resmanager = new ResourceManager("CoreServices.CoreServicesResources", Assembly.GetExecutingAssembly());
                    // The entries are added in this fixed order, which is not ascending bit order.
                    // 0x800 comes first, then 0x100, 0x400 and 0x200, and callers see that order.
                    alAccessRights.Add(new ServiceAccessDetails(0x00000800u, resmanager.GetString("CONFIGOPRIGHTREADONLY")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00000100u, resmanager.GetString("CONFIGOPRIGHTADMINISTRATOR")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00000400u, resmanager.GetString("CONFIGOPRIGHTOPERATOR")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00000200u, resmanager.GetString("CONFIGOPRIGHTMANAGER")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00001000u, resmanager.GetString("CONFIGOPRIGHTUSERGROUPEDIT")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00002000u, resmanager.GetString("CONFIGOPRIGHTUSERGROUPADMIN")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00004000u, resmanager.GetString("CONFIGOPRIGHTDIRACCOUNTADMIN")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00008000u, resmanager.GetString("CONFIGOPRIGHTTIMEATTENDADMIN")));
                    alAccessRights.Add(new ServiceAccessDetails(0x00010000u, resmanager.GetString("CONFIGOPRIGHTICRUSERRIGHTSADMIN")));
                } // if Configuration

                return alAccessRights;
            } // get_PermissibleOperatorRights
        } //PermissibleOperatorRights

        /// <summary>
        /// Only a WebServices record gets entries; other types get an empty list. Below version 16
        /// the four role entries are offered. From 16 on, the per-area web manager rights (bits 20
        /// to 29) are offered instead, never both.
        /// </summary>
        public unsafe ArrayList PermissibleWebManagerRights
        {
            get
            {
                ArrayList alAccessRights = new ArrayList();
                if (m_CfgSecService->ServiceType == (Int32)ServiceId.WebServices)
                {
                    // Populate valid set of rights
                    ResourceManager resmanager = new ResourceManager("CoreServices.CoreServicesResources", Assembly.GetExecutingAssembly());

                    // Worked case: version 15 gives four role entries, version 16 gives ten web
                    // manager rights, and version 18 or higher gives eleven. A record with no
                    // security object reads as version 0 and gets the roles.
                    if ((int)Version < 16)
                    {
                        /* Core rights are mapped to roles */
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSBusinessPartnerRole), resmanager.GetString("WS_BUSINESSPARTNERROLE")));        //Bit 16
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSServiceProviderRole), resmanager.GetString("WS_SERVICEPROVIDERROLE")));        //Bit 17
                        // WSAdministratorRole is 0x30000, the OR of the business partner (0x10000)
                        // and service provider (0x20000) values. A bit test for either of those
                        // also matches the administrator role.
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSAdministratorRole), resmanager.GetString("WS_ADMINISTRATORROLE")));          //Bit 16 and 17
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSEndUserRole), resmanager.GetString("WS_ENDUSERROLE")));                //Bit 18
                    }
                    else
                    {
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightFileManager), resmanager.GetString("WS_WEBRIGHTFILEMANAGER")));     //Bit 20
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightServiceCommands), resmanager.GetString("WS_WEBRIGHTSERVICECOMMANDS"))); //Bit 21
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightUsersExtensions), resmanager.GetString("WS_WEBRIGHTUSERSEXTENSIONS"))); //Bit 22
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightGroupsAutoAttn), resmanager.GetString("WS_WEBRIGHTGROUPSAUTOATTN")));   //Bit 23
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightIcrArsShortCodes), resmanager.GetString("WS_WEBRIGHTICRARSSHORTCODES")));   //Bit 24
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightSystemLocationTpLicensing), resmanager.GetString("WS_WEBRIGHTSYSTEMLOCATIONTPLICENSING")));  //Bit 25
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightLines), resmanager.GetString("WS_WEBRIGHTLINES"))); //Bit 26
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightDirectoryAuthAccCodes), resmanager.GetString("WS_WEBRIGHTDIRECTORYAUTHACCCODES")));   //Bit 27
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightIpWanFirewallRasSrvTunnel), resmanager.GetString("WS_WEBRIGHTIPWANFIREWALLRASSRVTUNNEL"))); //Bit 28
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightUserRights), resmanager.GetString("WS_WEBRIGHTUSERRIGHTS"))); //Bit 29

                        // Nested inside the version 16 branch, so the service change right (bit
                        // 30) needs at least version 18.
                        if ((int)Version >= 18)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSWebRightServiceChange), resmanager.GetString("WS_WEBRIGHTSERVICECHANGE"))); //Bit 30
                        }
                    }
                } // if WebServices

                return alAccessRights;
            } // get_PermissibleWebManagerRights
        } //PermissibleWebManagerRights

        /// <summary>
        /// Only an External record gets these three entries, at bits 20, 21 and 22. They are kept
        /// out of PermissibleAccessRights, whose External entries use bits 18 and below, so the two
        /// lists never share a bit.
        /// </summary>
        public unsafe ArrayList PermissibleLinuxUserRights
        {
            get
            {
                ArrayList alAccessRights = new ArrayList();
                // The Linux OS rights are in bit 20 and up
                if (m_CfgSecService->ServiceType == (Int32)ServiceId.External)
                {
                    ResourceManager resmanager = new ResourceManager("CoreServices.CoreServicesResources", Assembly.GetExecutingAssembly());
                    // We want to add the OS rights here.
                    alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.LinuxStandardUser), resmanager.GetString("LINUXSTANDARDUSER")));
                    alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.LinuxSuperUser), resmanager.GetString("LINUXSUPERUSER")));
                    alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.LinuxEASGUser), resmanager.GetString("LINUXEASGUSER")));
                }
                return alAccessRights;
            }
    
        } //PermissibleLinuxUserRights

        /// <summary>
        /// Builds the main rights list for the record's service type. Each case adds its base
        /// rights and then adds further rights as Version passes each case's thresholds. The
        /// thresholds are cumulative, so a higher version keeps everything a lower one had.
        /// </summary>
        public unsafe ArrayList PermissibleAccessRights
        {
            get
            {
                ArrayList alAccessRights = new ArrayList();
                ResourceManager resmanager = new ResourceManager("CoreServices.CoreServicesResources", Assembly.GetExecutingAssembly());

                // The switch has no default. NullService, ProgramCode, DirectoryLists,
                // CloudFirmwareUpgrade, ServiceID_MAX and any unnamed stored number all leave the
                // list empty.
                switch (m_CfgSecService->ServiceType)
                {
                    case (Int32)ServiceId.Configuration:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.ReadAllConfiguration), resmanager.GetString("READ_ALL_CONFIGURATION")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.WriteAllConfiguration), resmanager.GetString("WRITE_ALL_CONFIGURATION")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.MergeConfiguration), resmanager.GetString("MERGE_CONFIGURATION")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.DefaultConfiguration), resmanager.GetString("DEFAULT_CONFIGURATION")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.RebootImmediately), resmanager.GetString("REBOOT_IMMEDIATELY")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.RebootWhenFree), resmanager.GetString("REBOOT_WHEN_FREE")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(ConfigurationServiceAccessRights.RebootAtTimeOfDay), resmanager.GetString("REBOOT_AT_TIME_OF_DAY")));
                        break;

                    case (Int32)ServiceId.SecurityAdministration:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SecurityServiceAccessRights.ReadAllSecuritySettings), resmanager.GetString("READ_ALL_SECURITY_SETTINGS")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SecurityServiceAccessRights.WriteAllSecuritySettings), resmanager.GetString("WRITE_ALL_SECURITY_SETTINGS")));
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SecurityServiceAccessRights.ResetAllSecuritySettings), resmanager.GetString("RESET_ALL_SECURITY_SETTINGS")));
                        // Version 2 gives three entries. Version 3 and above adds the own-password
                        // right, for four.
                        if ((int)Version >= 3)
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SecurityServiceAccessRights.WriteOwnServiceUserPassword), resmanager.GetString("WRITE_OWN_SERVICE_USER_PASSWORD")));
                        break;

                    case (Int32)ServiceId.SystemStatusInterface:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemStatusServiceAccessRights.SystemStatusAll), resmanager.GetString("SYSTEM_STATUS_ACCESS")));
                        // This reuses the READ_ALL_CONFIGURATION resource key, so it shows the
                        // same label as the Configuration case's read right, though its bit value
                        // is SystemStatusConfigRead (0x2).
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemStatusServiceAccessRights.SystemStatusConfigRead), resmanager.GetString("READ_ALL_CONFIGURATION")));
                        // Worked case: version 4 gives two entries, versions 5 to 10 give three,
                        // and 11 and above gives four.
                        if ((int)Version >= 5)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemStatusServiceAccessRights.SystemStatusSystemControl), resmanager.GetString("SYSTEM_CONTROL")));
                        }
                        if ((int)Version >= 11)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemStatusServiceAccessRights.SystemStatusSysMonitor), resmanager.GetString("SYSTEM_SYSMONITOR")));
                        }
                        break;

                    case (Int32)ServiceId.EnhancedTSPI:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemEnhancedTSPIAccessRights.EnhancedTSPIAccess), resmanager.GetString("ENHANCED_TSPI_ACCESS")));
                        // Below version 13 only the single access right is offered. From 13 on,
                        // DevLink3 and LocationAPI are added, for three entries.
                        if ((int)Version >= 13) 
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemEnhancedTSPIAccessRights.DevLink3), resmanager.GetString("DEVLINK3")));
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemEnhancedTSPIAccessRights.LocationAPI), resmanager.GetString("LOCATIONAPI")));
                        }

                        break;

                    case (Int32)ServiceId.HTTP:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemHTTPAccessRights.HTTPIPDect), resmanager.GetString("HTTP_ACCESS")));
                        // Below version 17 only the HTTPIPDect right is listed, under the
                        // HTTP_ACCESS label. From 17 on, directory read and write are added.
                        if ((int)Version >= 17)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemHTTPAccessRights.HTTPDirectoryRead), resmanager.GetString("HTTP_DIRECTORY_READ")));
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemHTTPAccessRights.HTTPDirectoryWrite), resmanager.GetString("HTTP_DIRECTORY_WRITE")));
                        }
                        break;

                    case (Int32)ServiceId.WebServices:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSSecurityReadAll), resmanager.GetString("WS_SECURITYREADALL")));            //Bit 0
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSSecurityWriteAll), resmanager.GetString("WS_SECURITYWRITEALL")));          //Bit 1
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSSecurityWriteOwnPassword), resmanager.GetString("WS_SECURITYWRITEOWNPASSWORD"))); //Bit 2
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSConfigReadAll), resmanager.GetString("WS_CONFIGREADALL")));            //Bit 8
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSConfigWriteAll), resmanager.GetString("WS_CONFIGWRITEALL")));          //Bit 9
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSBackup), resmanager.GetString("WS_BACKUP")));                        //Bit 10
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSRestore), resmanager.GetString("WS_RESTORE")));                       //Bit 11
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSUpgrade), resmanager.GetString("WS_UPGRADE")));                       //Bit 12

                        // The eight base web services rights cover bits 0 to 2 and 8 to 12.
                        // Version 16 adds the service monitor right at bit 13.
                        if ((int)Version >= 16)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemWebServicesAccessRights.WSServiceMonitorRead), resmanager.GetString("WS_SERVICEMONITORREAD"))); //Bit 13
                        }

                        // The three basic rights need both version 20 or higher and a hosted
                        // operation. The null check on m_Security comes first, so the &&
                        // short-circuit never reaches GlobalSecurity on an object built without a
                        // security reference.
                        if ((int)Version >= 20)
                        {
                            // Only applicable for solutions running on the hosted system
                            if (m_Security != null && m_Security.GlobalSecurity.IsHostedOperation)
                            {
                                alAccessRights.Add(new ServiceAccessDetails((UInt32)SystemWebServicesAccessRights.WSSecurityWriteBasic, resmanager.GetString("WS_SECURITYWRITEBASIC"))); //Bit 3		
                                alAccessRights.Add(new ServiceAccessDetails((UInt32)SystemWebServicesAccessRights.WSConfigReadBasic, resmanager.GetString("WS_CONFIGREADBASIC")));   //Bit 4
                                alAccessRights.Add(new ServiceAccessDetails((UInt32)SystemWebServicesAccessRights.WSConfigWriteBasic, resmanager.GetString("WS_CONFIGWRITEBASIC"))); //Bit 5	
                            }
                        }
                        break;

                    // Worked case for version 16: six base entries, plus one at 5, one at 11, one
                    // at 13, two at 14 and four at 16, for fifteen in total.
                    case (Int32)ServiceId.External:
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtVmProBasic), resmanager.GetString("EXT_VMPROBASIC")));                  //Bit 0
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtVmProStandard), resmanager.GetString("EXT_VMPROSTANDARD")));             //Bit 1
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtVmProAdmin), resmanager.GetString("EXT_VMPROADMIN")));                //Bit 2
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtOneXAdmin), resmanager.GetString("EXT_ONEXADMIN")));                  //Bit 4
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtOneXSuperUser), resmanager.GetString("EXT_ONEXSUPERUSER")));           //Bit 5
                        alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtWebControlAdmin), resmanager.GetString("EXT_WEBCONTROLADMIN")));         //Bit 8

                        if ((int)Version >= 5)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtWebControlSecurity), resmanager.GetString("EXT_WEBCONTROLSECURITY")));     //Bit 9
                        }
                        if ((int)Version >= 11)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtWebRtcAdmin), resmanager.GetString("EXT_WEBRTCADMIN"))); //Bit 10
                        }

                        if ((int)Version >= 13)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtAmServerAdmin), resmanager.GetString("EXT_AMSERVERADMIN"))); //Bit 13
                        }

                        if ((int)Version >= 14)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtMgmtAPIRead), resmanager.GetString("EXT_MANAGEMENT_API_READ")));   //Bit 16
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtMgmtAPIWrite), resmanager.GetString("EXT_MANAGEMENT_API_WRITE"))); //Bit 17
                        }

                        if ((int)Version >= 16)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtHelsinkiRecAdmin), resmanager.GetString("EXT_HELSINKIRECADMIN"))); //Bit 14
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtHelsinkiRecStandard), resmanager.GetString("EXT_HELSINKIRECSTANDARD"))); //Bit 15
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtHelsinkiRepAdmin), resmanager.GetString("EXT_HELSINKIREPADMIN"))); //Bit 18
                            // The Open API right sits at bit 6 but is appended after the bit 14,
                            // 15 and 18 entries. The returned order follows the version steps, not
                            // bit values.
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemExternalAccessRights.ExtOneXOpenApi), resmanager.GetString("EXT_ONEXCTIAPI"))); //Bit 6
                        }
                        break;

                    case (Int32)ServiceId.SNMPv3:
                        // Before version 17 an SNMPv3 record gets an empty list. ReadAll is added
                        // before WriteAll, even though the enum declares WriteAll first.
                        if ((int)Version >= 17)
                        {
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemSnmpAccessType.SNMP_ReadAll), resmanager.GetString("SNMP_READALL")));       //Bit 0
                            alAccessRights.Add(new ServiceAccessDetails((UInt32)(SystemSnmpAccessType.SNMP_WriteAll), resmanager.GetString("SNMP_WRITEALL")));        //Bit 1
                        }
                        break;
                } // switch

                return alAccessRights;
            } // get_PermissibleAccessRights
        } //PermissibleAccessRights

        /// <summary>
        /// The stored Int32 is cast straight to ServiceId. The cast does not validate, so a number
        /// outside the enum comes back as an unnamed ServiceId value. The NullService default is
        /// always overwritten.
        /// </summary>
        public ServiceId ServiceType
        {
            get
            {
                ServiceId type = ServiceId.NullService;
                unsafe
                {
                    type = (ServiceId)m_CfgSecService->ServiceType;
                }
                return (type);
            }// get_ServiceType

            set
            {
                unsafe
                {
                    m_CfgSecService->ServiceType = (Int32)value;
                }
            }// set_ServiceType
        } // ServiceType

        /// <summary>
        /// Read and written in string form through ManagedAssistant, which converts to and from the
        /// native GUID field. The property itself does no format checking.
        /// </summary>
        public string DomainGuid
        {
            get
            {
                string ret = "";
                unsafe
                {
                    ret = ManagedAssistant.GuidAsString(m_CfgSecService->DomainGuid);
                }
                return (ret);
            }// get_DomainGuid

            set
            {
                unsafe
                {
                    ManagedAssistant.CopyGuidFromString(m_CfgSecService->DomainGuid, value);
                }
            }// set_DomainGuid
        } // DomainGuid

        /// <summary>
        /// Read-only. Unlike DomainGuid, the record's own GUID has no setter here.
        /// </summary>
        public string GUID
        {
            get
            {
                string str = "";
                unsafe
                {
                    str = ManagedAssistant.GuidAsString(m_CfgSecService->Guid);
                }
                return str;
            }
        } //GUID

        /// <summary>
        /// This property and the SMGR and MidMarket properties share the single m_iAdminId field,
        /// so at most one of the three reads true. Setting any of them to false writes
        /// AdminIdLatestVersion, which also clears a source set through one of the other two.
        /// </summary>
        public bool ENMServiceAccessSource
        {
            get
            {
                unsafe 
                { 
                    return ( m_CfgSecService->m_iAdminId == AdminIdEnterprise ); 
                } 

            }// get_ENMServiceAccessSource

            set
            {
                unsafe 
                {  
                    if ( value == true ) 
                        m_CfgSecService->m_iAdminId = AdminIdEnterprise; 
                    else 
                        m_CfgSecService->m_iAdminId = AdminIdLatestVersion; 
                }

            }// set_ENMServiceAccessSource
        } // ENMServiceAccessSource

        /// <summary>
        /// Same pattern as ENMServiceAccessSource, but it tests and stores AdminIdSMGR.
        /// </summary>
        public bool SMGRServiceAccessSource
        {
            get
            {
                unsafe
                {
                    return (m_CfgSecService->m_iAdminId == AdminIdSMGR );
                }

            }// get_SMGRServiceAccessSource

            set
            {
                unsafe
                {
                    if ( value )
                        m_CfgSecService->m_iAdminId = AdminIdSMGR;
                    else
                        m_CfgSecService->m_iAdminId = AdminIdLatestVersion;
                }

            }// set_SMGRServiceAccessSource
        } // SMGRServiceAccessSource

		        /// <summary>
		        /// Same pattern again, but it tests and stores AdminIdMidMarket.
		        /// </summary>
		        public bool MidMarketServiceAccessSource
        {
            get
            {
                unsafe
                {
                    return (m_CfgSecService->m_iAdminId == AdminIdMidMarket);
                }

            }// get_MidMarketServiceAccessSource

            set
            {
                unsafe
                {
                    if ( value )
                        m_CfgSecService->m_iAdminId = AdminIdMidMarket;
                    else
                        m_CfgSecService->m_iAdminId = AdminIdLatestVersion;
                }

            }// set_MidMarketServiceAccessSource
        } // MidMarketServiceAccessSource

        /// <summary>
        /// The four native media fields are compared with seven fixed combinations, and the level
        /// of the first exact match is returned. No two combinations are equal, so the check order
        /// does not change the result. The setter writes exactly these combinations, so each named
        /// level survives a write followed by a read.
        /// </summary>
        public eServiceSecurityLevel ServiceSecurityLevel
        {
            get
            {
                // check the security levels
                unsafe
                {
                    // Only TransportMediaConfigured is copied into a uint before comparing. The
                    // other three fields are compared in place.
                    uint TransportMediaConfigured = (uint)m_CfgSecService->TransportMediaConfigured;
                    if ((TransportMediaConfigured == 0x00000000) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x00000000))
                    {
                        return (eServiceSecurityLevel.UNSECURE);
                    }
                    else if ((TransportMediaConfigured == 0x00000007) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x00000000))
                    {
                        return (eServiceSecurityLevel.UNSECURE_AND_SECURE);
                    }
                    else if ((TransportMediaConfigured == 0x00000007) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000003) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x000001ff))
                    {
                        return (eServiceSecurityLevel.LOW);
                    }
                    else if ((TransportMediaConfigured == 0x00000007) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000003) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x000001e4))
                    {
                        return (eServiceSecurityLevel.MEDIUM);
                    }
                    else if ((TransportMediaConfigured == 0x00000005) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000007) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000002) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x000001e0))
                    {
                        return (eServiceSecurityLevel.HIGH);
                    }
                    else if ((TransportMediaConfigured == 0x00000007) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x000001e4))
                    {
                        return (eServiceSecurityLevel.UNSECURE_AND_SECURE2);
                    }
                    else if ((TransportMediaConfigured == 0x00000000) &&
                        (m_CfgSecService->TransportMediaPreferred == 0x00000000) &&
                        (m_CfgSecService->EncryptionMediaConfigured == 0x00000003) &&
                        (m_CfgSecService->EncryptionMediaPreferred == 0x00000000))
                    {
                        return (eServiceSecurityLevel.DISABLED);
                    }
                    else
                    {
                        // A combination matching none of the above is overwritten by calling this
                        // property's setter with UNSECURE. A read can therefore change the record.
                        // For example, fields (7, 0, 3, 0) match nothing and are rewritten as all
                        // zeros.
                        ServiceSecurityLevel = eServiceSecurityLevel.UNSECURE;
                        return (eServiceSecurityLevel.UNSECURE);
                    }
                } // unsafe block
            } // get ServiceSecurityLevel

            // Every branch writes all four fields, so no earlier media value survives a change of
            // level.
            set
            {
                unsafe
                {
                    if (value == eServiceSecurityLevel.UNSECURE)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000000;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000000;
                        m_CfgSecService->EncryptionMediaPreferred = 0x00000000;
                    }

                    else if (value == eServiceSecurityLevel.UNSECURE_AND_SECURE)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000007;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000000;
                        m_CfgSecService->EncryptionMediaPreferred = 0x00000000;
                    }
                    else if (value == eServiceSecurityLevel.UNSECURE_AND_SECURE2)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000007;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000000;
                        m_CfgSecService->EncryptionMediaPreferred = 0x000001e4;
                    }

                    else if (value == eServiceSecurityLevel.LOW)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000007;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000003;
                        m_CfgSecService->EncryptionMediaPreferred = 0x000001ff;
                    }
                    else if (value == eServiceSecurityLevel.MEDIUM)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000007;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000003;
                        m_CfgSecService->EncryptionMediaPreferred = 0x000001e4;
                    }

                    else if (value == eServiceSecurityLevel.HIGH)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000005;
                        m_CfgSecService->TransportMediaPreferred = 0x00000007;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000002;
                        m_CfgSecService->EncryptionMediaPreferred = 0x000001e0;
                    }
                    else if (value == eServiceSecurityLevel.DISABLED)
                    {
                        m_CfgSecService->TransportMediaConfigured = 0x00000000;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000003;
                        m_CfgSecService->EncryptionMediaPreferred = 0x00000000;
                    }
                    else
                    {
                        // An enum value not named above writes (7, 0, 0, 0). The getter reads that
                        // back as UNSECURE_AND_SECURE, not as the value that was set.
                        m_CfgSecService->TransportMediaConfigured = 0x00000007;
                        m_CfgSecService->TransportMediaPreferred = 0x00000000;
                        m_CfgSecService->EncryptionMediaConfigured = 0x00000000;
                        m_CfgSecService->EncryptionMediaPreferred = 0x00000000;
                    }
                } // unsafe block
            } // set ServiceSecurityLevel
        } // ServiceSecurityLevel

        #region Constants
        // Administration sources held in the record's admin id
        const Int32 AdminIdEnterprise = 0x00000400;
        const Int32 AdminIdSMGR = 0x00002000;
        const Int32 AdminIdMidMarket = 0x00008000;
        /// <summary>
        /// Written by all three access source setters when set to false. It equals none of the
        /// three source constants, so all three getters then read false.
        /// </summary>
        const Int32 AdminIdLatestVersion = -1;

        /// <summary>
        /// Single-bit flags from 0x01 to 0x80. Like the other right values, they are cast to UInt32
        /// when placed in a ServiceAccessDetails.
        /// </summary>
        public enum ConfigurationServiceAccessRights : int
        {
            ReadAllConfiguration = 0x00000001,
            WriteAllConfiguration = 0x00000002,
            MergeConfiguration = 0x00000004,
            DefaultConfiguration = 0x00000008,
            RebootImmediately = 0x00000010,
            RebootWhenFree = 0x00000020,
            RebootAtTimeOfDay = 0x00000040,
            ResetConfiguration = 0x00000080,
        };	// enum ConfigurationServiceAccessRights


        /// <summary>
        /// WriteOwnServiceUserPassword (0x8) is offered only from security version 3.
        /// </summary>
        public enum SecurityServiceAccessRights : int
        {
            ReadAllSecuritySettings = 0x00000001,
            WriteAllSecuritySettings = 0x00000002,
            ResetAllSecuritySettings = 0x00000004,
            WriteOwnServiceUserPassword = 0x00000008,
        }; // SecurityServiceAccessRights

        public enum SystemStatusServiceAccessRights : int
        {
            SystemStatusAll = 0x00000001,
            SystemStatusConfigRead = 0x00000002,
            SystemStatusSystemControl = 0x00000004,
            SystemStatusSysMonitor = 0x00000008,
        }; // SystemStatusServiceAccessRights


        public enum SystemEnhancedTSPIAccessRights : int
        {
            EnhancedTSPIAccess = 0x00000001,
            DevLink3 = 0x00000002,
            LocationAPI = 0x00000004,
        }; // SystemEnhancedTSPIAccessRights

        /// <summary>
        /// The External flags fall into bands. VM Pro uses bits 0 to 2, the OneX portal bits 4 to
        /// 6, web control bits 8 to 10, bits 11 to 18 other external rights, and the Linux OS user
        /// rights bits 20 to 22.
        /// </summary>
        public enum SystemExternalAccessRights : int
        {
            ExtVmProBasic = 0x00000001,
            ExtVmProStandard = 0x00000002,
            ExtVmProAdmin = 0x00000004,
            // Bits 4 - 6 are OneX Portal rights (6 is Open API) 
            ExtOneXAdmin = 0x00000010,
            ExtOneXSuperUser = 0x00000020,
            ExtOneXOpenApi = 0x00000040,
            // Bits 8 - 10 are Web Control rights
            ExtWebControlAdmin = 0x00000100,
            ExtWebControlSecurity = 0x00000200,
            ExtWebRtcAdmin = 0x00000400,
            ExtCANormalUser = 0x00000800,
            ExtCAAdministrator = 0x00001000,
            ExtAmServerAdmin = 0x00002000,
            // Bits 14 & 15
            ExtHelsinkiRecAdmin = 0x00004000,
            ExtHelsinkiRecStandard = 0x00008000,
            ExtMgmtAPIRead = 0x00010000,
            ExtMgmtAPIWrite = 0x00020000,
            ExtHelsinkiRepAdmin = 0x00040000,
            // Bits 20, 21 & 22 are for Linux OS users
            LinuxStandardUser = 0x00100000,
            LinuxSuperUser = 0x00200000,
            LinuxEASGUser = 0x00400000,
        }; // SystemExternalAccessRights

        public enum SystemHTTPAccessRights : int
        {
            HTTPIPDect = 0x00000001,
            HTTPDirectoryRead = 0x00000002,
            HTTPDirectoryWrite = 0x00000004,
        }; // SystemHTTPAccessRights

        /// <summary>
        /// The low bits (0 to 5 and 8 to 13) are per-operation rights from PermissibleAccessRights.
        /// Bits 16 to 18 are the roles offered before version 16. Bits 20 to 30 are the web manager
        /// rights offered from version 16.
        /// </summary>
        public enum SystemWebServicesAccessRights : int
        {
            WSSecurityReadAll = 0x00000001,
            WSSecurityWriteAll = 0x00000002,
            WSSecurityWriteOwnPassword = 0x00000004,
            WSSecurityWriteBasic = 0x00000008,
            WSConfigReadBasic = 0x00000010,
            WSConfigWriteBasic = 0x00000020,
            WSConfigReadAll = 0x00000100,
            WSConfigWriteAll = 0x00000200,
            WSBackup = 0x00000400,
            WSRestore = 0x00000800,
            WSUpgrade = 0x00001000,
            WSServiceMonitorRead = 0x00002000,
            WSBusinessPartnerRole = 0x00010000,
            WSServiceProviderRole = 0x00020000,
            WSAdministratorRole = 0x00030000,
            WSEndUserRole = 0x00040000,
            // All supported webmanager rights are defined below
            WSWebRightFileManager = 1 << 20,                     // File Manager
            WSWebRightServiceCommands = 1 << 21,                 // IP Phone Management -- Service commands
            WSWebRightUsersExtensions = 1 << 22,                 // User & Extensions
            WSWebRightGroupsAutoAttn = 1 << 23,                  // Groups (Auto Attn & Hunt)
            WSWebRightIcrArsShortCodes = 1 << 24,                // ICR & ARS Short Codes
            WSWebRightSystemLocationTpLicensing = 1 << 25,       // BRI, Feature License, Locations, Measured Service, Time Zone & Trusted Peer
            WSWebRightLines = 1 << 26,                           // Lines
            WSWebRightDirectoryAuthAccCodes = 1 << 27,           // Directory & Authorisation & Account Codes
            WSWebRightIpWanFirewallRasSrvTunnel = 1 << 28,       // IP Networking,WAN , Firewall , RAS server , Tunnel Templates
            WSWebRightUserRights = 1 << 29, // User Rights
            WSWebRightServiceChange = 1 << 30,
            /// <summary>
            /// ORs bits 20 through 29, giving 0x3FF00000. WSWebRightServiceChange at bit 30 is not
            /// part of this mask.
            /// </summary>
            WsRightsAllMask = WSWebRightFileManager | WSWebRightServiceCommands | WSWebRightUsersExtensions |
            WSWebRightGroupsAutoAttn | WSWebRightIcrArsShortCodes | WSWebRightSystemLocationTpLicensing | WSWebRightLines |
                WSWebRightDirectoryAuthAccCodes | WSWebRightIpWanFirewallRasSrvTunnel | WSWebRightUserRights,
        }; // SystemWebServicesAccessRights

        // As far SNMPv3 accessright bits are included here.
        public enum SystemSnmpAccessType : int
        {
            /// <summary>
            /// Bit 1 for write and bit 0 for read. Only these two are offered, and only from
            /// version 17.
            /// </summary>
            SNMP_WriteAll = 1 << 1,
            SNMP_ReadAll = 1 << 0,
        } // SNMP Service types

        /// <summary>
        /// These are the numbers stored in the native ServiceType field. ServiceID_MAX (12) is one
        /// more than the highest named service, SNMPv3 (11).
        /// </summary>
        public enum ServiceId : int
        {
            NullService = 0,
            Configuration = 1,
            ProgramCode = 2,
            SystemStatusInterface = 3,
            DirectoryLists = 4,
            SecurityAdministration = 5,
            EnhancedTSPI = 6,
            HTTP = 7,
            WebServices = 8,
            External = 9,
            CloudFirmwareUpgrade = 10,
            SNMPv3 = 11,
            ServiceID_MAX = 12,

        }; // enum ServiceId

        #endregion
    } // class ManagedCfgSecService
} // namespace CoreServices
