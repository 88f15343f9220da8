/*
 * Presents a panel of legacy access flags as check boxes and shows, in a grid, how each dependent
 * application is affected by them. Each check box is bound through bindingSource1 to one of this
 * control's bool properties, so a click runs that property's setter. The setter recomputes the
 * Status, and sometimes the Hint, of the ConfigApplication entries held in ca_bindingList, then
 * calls ResizeDGV to refit the grid. CheckedChanged handlers add or clear port warnings on the
 * ErrorProvider and keep a few boxes in step with each other. The host calls
 * RemoveUnSupportedApplications and the two SetSecurityVersion overloads to hide boxes and to add
 * or remove grid rows; their effects overlap, so the order of those calls decides which rows
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Properties = LegacySettings.Properties;

namespace IPO3p2Controls
{
    public partial class LegacyApplicationSettings : UserControl
    {
        #region Member variables

        /// <summary>
        /// Backing fields for the bound properties. All start false, and each is written through
        /// its property setter so that the grid statuses follow it.
        /// </summary>
        private bool m_bConfigRead;
        private bool m_bConfigWrite;
        private bool m_bVMPro;
        private bool m_bPCPartner;
        private bool m_bFirmwareUpdate;
        private bool m_bTAPI;
        private bool m_bEConf;
        private bool m_bReboot;
        private bool m_bHTTPConfigRead;
        private bool m_bHTTPConfigWrite;
        private int m_Sec_Version;
        private bool m_bSysMon;
        private bool m_bTFTPDirRead;
        private bool m_bTftpServer;

        //Config Wizard
        private ConfigApplication m_UpgradeWizRead = new ConfigApplication(Properties.Resources.LEGACY_IP_OFFICE_MANAGER_OPEN, String.Empty, eActive.notActive);
        /// <summary>
        /// Grid rows, each built from a resource description, a second text and the notActive
        /// status. The setters below change Status, Hint or Description on these same objects in
        /// place, and ResizeDGV repaints the grid afterwards, so the list is never rebuilt.
        /// </summary>
        private ConfigApplication m_ConfigWizardOpen = new ConfigApplication(Properties.Resources.INSTALLATION_WIZARD_OPEN, String.Empty, eActive.notActive);
        private ConfigApplication m_UpgradeWizWrite = new ConfigApplication(Properties.Resources.LEGACY_IP_OFFICE_MANAGER_SAVE, String.Empty, eActive.notActive);
        private ConfigApplication m_ConfigWizardSave = new ConfigApplication(Properties.Resources.INSTALLATION_WIZARD_SAVE, String.Empty, eActive.notActive);
        private ConfigApplication m_VMPro = new ConfigApplication(Properties.Resources.VOICEMAIL_PRO, String.Empty, eActive.notActive);
        private ConfigApplication m_VMLite = new ConfigApplication(Properties.Resources.VOICEMAIL_LITE, String.Empty, eActive.notActive);
        private ConfigApplication m_UpgradeWiz = new ConfigApplication(Properties.Resources.UPGRADE_WIZARD, String.Empty, eActive.notActive);
        private ConfigApplication m_SoftConsole = new ConfigApplication(Properties.Resources.SOFT_CONSOLE, Properties.Resources.CANNOT_CHANGE_OTHER_USER_SETTINGS, eActive.notActive);
        private ConfigApplication m_PhoneManager = new ConfigApplication(Properties.Resources.PHONE_MANAGER, String.Empty, eActive.notActive);
        private ConfigApplication m_DeltaServer = new ConfigApplication(Properties.Resources.DELTA_SERVER, Properties.Resources.CANT_FORCE_AGENT_STATES, eActive.notActive);
        private ConfigApplication m_CompactContactCentre = new ConfigApplication(Properties.Resources.COMPACT_CONTACT_CENTRE, Properties.Resources.CANT_FORCE_AGENT_STATES, eActive.notActive);
        private ConfigApplication m_CompactBusinessCentre = new ConfigApplication(Properties.Resources.COMPACT_BUSINESS_CENTRE, Properties.Resources.CANT_FORCE_AGENT_STATES, eActive.notActive);
        private ConfigApplication m_AnalogueDECT = new ConfigApplication(Properties.Resources.ANALOGUE_DECT, String.Empty, eActive.notActive);
        private ConfigApplication m_TAPI = new ConfigApplication(Properties.Resources.TAPI, String.Empty, eActive.notActive);
        private ConfigApplication m_CallStatus = new ConfigApplication(Properties.Resources.CALL_STATUS, Properties.Resources.CANT_DROP_CALLS, eActive.notActive);
        private ConfigApplication m_MultiMediaModule = new ConfigApplication(Properties.Resources.MULTI_MEDIA_MODULE, String.Empty, eActive.notActive);
        private ConfigApplication m_CRM = new ConfigApplication(Properties.Resources.CRM, String.Empty, eActive.notActive);
        private ConfigApplication m_ConferenceCentre = new ConfigApplication(Properties.Resources.CONFERENCE_CENTRE, String.Empty, eActive.notActive);
        private ConfigApplication m_PersonalAssistant = new ConfigApplication(Properties.Resources.PERSONAL_ASSISTANT, String.Empty, eActive.notActive);
        private ConfigApplication m_DirectoryServices = new ConfigApplication(Properties.Resources.DIRECTORY_SERVICES, String.Empty, eActive.notActive);
        private ConfigApplication m_SysMonitor = new ConfigApplication(Properties.Resources.SYSTEM_MONITOR, String.Empty, eActive.notActive);
        private ConfigApplication m_IPDect = new ConfigApplication(Properties.Resources.IP_DECT, String.Empty, eActive.notActive);
        /// <summary>
        /// Not added by the constructor; it enters the grid only through SetSecurityVersion with a
        /// version of 11 or more.
        /// </summary>
        private ConfigApplication m_NetworkViewer = new ConfigApplication(Properties.Resources.NETWORK_VIEWER, String.Empty, eActive.notActive);
        /// <summary>
        /// Data source of ApSupport_DGV. Its order is the row order, and rows added later by
        /// SetSecurityVersion go to the end.
        /// </summary>
        private BindingList<ConfigApplication> ca_bindingList = new BindingList<ConfigApplication>();

        #endregion

        #region Constructor and methods

        /// <summary>
        /// Builds the grid list and binds the check boxes to this instance. InitializeComponent
        /// must run first, because every later step uses controls created by the designer.
        /// </summary>
        public LegacyApplicationSettings()
        {
            InitializeComponent();

            //Setup DAtagrid
            ApSupport_DGV.AutoGenerateColumns = false;
            // The columns are cleared and the three are re-added, so the grid holds exactly these
            // in this order: 0 is the description, 1 the status image and 2 the hint. ResizeDGV
            // and the index-based lines below rely on that order.
            ApSupport_DGV.Columns.Clear();
            ApSupport_DGV.Columns.AddRange(new DataGridViewColumn[] { this.Application_column, this.Active_column, this.Limitations_column });
            ApSupport_DGV.AutoSize = false;
            // Automatic sizing is switched off so that the grid does not override the widths and
            // heights that ResizeDGV writes.
            ApSupport_DGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ApSupport_DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            ApSupport_DGV.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ApSupport_DGV.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ApSupport_DGV.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            // Stored in a static field of ConfigApplication, so it is shared by all entries, and
            // each new LegacyApplicationSettings replaces the value set by the one before.
            ConfigApplication.rightsImages = RightsImages;

            //Set up Config Wizard Objects List
            ca_bindingList.Clear();
            // Twenty-two entries are added here; m_NetworkViewer is left out.
            ca_bindingList.Add(m_UpgradeWizRead);
            ca_bindingList.Add(m_ConfigWizardOpen);
            ca_bindingList.Add(m_UpgradeWizWrite);
            ca_bindingList.Add(m_ConfigWizardSave);
            ca_bindingList.Add(m_VMPro);
            ca_bindingList.Add(m_VMLite);
            ca_bindingList.Add(m_UpgradeWiz);
            ca_bindingList.Add(m_SoftConsole);
            ca_bindingList.Add(m_PhoneManager);
            ca_bindingList.Add(m_DeltaServer);
            ca_bindingList.Add(m_CompactContactCentre);
            ca_bindingList.Add(m_CompactBusinessCentre);
            ca_bindingList.Add(m_AnalogueDECT);
            ca_bindingList.Add(m_TAPI);
            ca_bindingList.Add(m_MultiMediaModule);
            ca_bindingList.Add(m_CRM);
            ca_bindingList.Add(m_CallStatus);
            ca_bindingList.Add(m_ConferenceCentre);
            ca_bindingList.Add(m_PersonalAssistant);
            ca_bindingList.Add(m_DirectoryServices);
            ca_bindingList.Add(m_SysMonitor);
            ca_bindingList.Add(m_IPDect);
            ApSupport_DGV.DataSource = ca_bindingList;

            //Make the two controls string taller as the text is over two lines
            m_chkLegacyConfiguration.AutoSize = true;
            m_chkLegacyConfigurationWrite.AutoSize = true;
            // Replaces the design-time type with this instance. Each box's Checked then reads and
            // writes the bool property named in its binding, and OnPropertyChanged writes the
            // value back on every click.
            bindingSource1.DataSource = this;
            // The only status recalculation the constructor runs. With both HTTP flags false,
            // Directory Services becomes notActive and Personal Assistant Limited, with both
            // unchecked hints joined by ", ". The grid is sized for the first time. Other entries
            // keep notActive until their setter runs.
            updatePADS();


        }

        /// <summary>
        /// Removes thirteen rows when IsBranchEdition is true and does nothing otherwise.
        /// BindingList.Remove ignores absent items, so repeat calls are harmless. Nothing here is
        /// remembered: a later SetSecurityVersion(true) re-adds Personal Assistant, and
        /// SetSecurityVersion with 10 or more re-adds System Monitor and IP DECT.
        /// </summary>
        public void RemoveUnSupportedApplications(bool IsBranchEdition)
        {
            if (IsBranchEdition)
            {
                ca_bindingList.Remove(m_UpgradeWizRead);
                ca_bindingList.Remove(m_ConfigWizardOpen);
                ca_bindingList.Remove(m_UpgradeWizWrite);
                ca_bindingList.Remove(m_ConfigWizardSave);
                ca_bindingList.Remove(m_VMLite);
                ca_bindingList.Remove(m_PhoneManager);
                ca_bindingList.Remove(m_DeltaServer);
                ca_bindingList.Remove(m_CompactContactCentre);
                ca_bindingList.Remove(m_CompactBusinessCentre);
                ca_bindingList.Remove(m_CRM);
                ca_bindingList.Remove(m_PersonalAssistant);
                ca_bindingList.Remove(m_SysMonitor);
                ca_bindingList.Remove(m_IPDect);
            }
        }

        /// <summary>
        /// For false, hides the two HTTP boxes and drops Directory Services and Personal Assistant
        /// from the grid. For true, shows the boxes and appends whichever of the two rows is
        /// missing to the end of the list. The Contains checks stop an entry from being added
        /// twice.
        /// </summary>
        public void SetSecurityVersion(Boolean v5OrAbove)
        {
            if (v5OrAbove == false)
            {
                HTTPCfgRead_cb.Visible = false;
                HTTPCfgWrite_cb.Visible = false;

                if (ca_bindingList.Contains(m_DirectoryServices)) ca_bindingList.Remove(m_DirectoryServices);
                if (ca_bindingList.Contains(m_PersonalAssistant)) ca_bindingList.Remove(m_PersonalAssistant);
            }
            else
            {
                HTTPCfgRead_cb.Visible = true;
                HTTPCfgWrite_cb.Visible = true;
                if (!ca_bindingList.Contains(m_DirectoryServices)) ca_bindingList.Add(m_DirectoryServices);
                if (!ca_bindingList.Contains(m_PersonalAssistant)) ca_bindingList.Add(m_PersonalAssistant);
            }
        }

        /// <summary>
        /// Applies version-dependent wording, visibility and rows in three steps: labels for 11 and
        /// above, the monitor rows from 10, and the larger pruning from 11. Example for 10: the
        /// labels use System Monitor and Voicemail, and the monitor box is shown. System Monitor
        /// and IP DECT are added if absent and Phone Manager is removed. Then the TFTP server box
        /// is hidden, the four legacy boxes are shown and Soft Console is re-added.
        /// </summary>
        public void SetSecurityVersion(int m_sec_version)
        {
            m_Sec_Version = m_sec_version;
            if (m_sec_version >= 11)
            {
                // The box label and the grid row description are changed together so they keep the
                // same wording.
                this.m_chkSysMonitor.Text = Properties.Resources.DEV_LINK;
                this.m_SysMonitor.Description = Properties.Resources.DEV_LINK;
                this.m_chkVMProActive.Text = Properties.Resources.TFTP_VOICEMAIL;
                this.m_VMPro.Description = Properties.Resources.VOICEMAIL_LEGACY;
            }
            else
            {
                this.m_chkSysMonitor.Text = Properties.Resources.SYSTEM_MONITOR;
                this.m_SysMonitor.Description = Properties.Resources.SYSTEM_MONITOR;
                this.m_chkVMProActive.Text = Properties.Resources.VOICEMAIL;
                this.m_VMPro.Description = Properties.Resources.VOICEMAIL_PRO;
            }

            if (m_sec_version >= 10)
            {
                m_chkSysMonitor.Visible = true;                
                if (!ca_bindingList.Contains(m_SysMonitor)) ca_bindingList.Add(m_SysMonitor);
                if (!ca_bindingList.Contains(m_IPDect)) ca_bindingList.Add(m_IPDect);
                if (ca_bindingList.Contains(m_PhoneManager)) ca_bindingList.Remove(m_PhoneManager);
            }
            else
            {
                // Below 10 the monitor box is hidden and its two rows are dropped; Phone Manager
                // is not re-added here.
                m_chkSysMonitor.Visible = false;
                if (ca_bindingList.Contains(m_SysMonitor)) ca_bindingList.Remove(m_SysMonitor);                
                if (ca_bindingList.Contains(m_IPDect)) ca_bindingList.Remove(m_IPDect);
            }

            // From 11 the TFTP server box takes the place of the four legacy boxes, thirteen rows
            // leave the grid and Network Viewer joins it. The bound flags of the hidden boxes keep
            // their values.
            if (m_sec_version >= 11)
            {
                this.m_chkTFTPServer.Visible = true;
                this.m_chkLegacyConfigurationWrite.Visible = false;
                this.chkEConf.Visible = false;
                this.m_chkPCPartnerWrite.Visible = false;
                this.m_chkLegacyConfiguration.Visible = false;

                if (ca_bindingList.Contains(m_UpgradeWizRead)) ca_bindingList.Remove(m_UpgradeWizRead);
                if (ca_bindingList.Contains(m_UpgradeWizWrite)) ca_bindingList.Remove(m_UpgradeWizWrite);
                if (ca_bindingList.Contains(m_ConfigWizardOpen)) ca_bindingList.Remove(m_ConfigWizardOpen);
                if (ca_bindingList.Contains(m_ConfigWizardSave)) ca_bindingList.Remove(m_ConfigWizardSave);
                if (ca_bindingList.Contains(m_DeltaServer)) ca_bindingList.Remove(m_DeltaServer);
                if (ca_bindingList.Contains(m_CompactContactCentre)) ca_bindingList.Remove(m_CompactContactCentre);
                if (ca_bindingList.Contains(m_CompactBusinessCentre)) ca_bindingList.Remove(m_CompactBusinessCentre);
                if (ca_bindingList.Contains(m_AnalogueDECT)) ca_bindingList.Remove(m_AnalogueDECT);
                if (ca_bindingList.Contains(m_MultiMediaModule)) ca_bindingList.Remove(m_MultiMediaModule);
                if (ca_bindingList.Contains(m_CRM)) ca_bindingList.Remove(m_CRM);
                if (ca_bindingList.Contains(m_CallStatus)) ca_bindingList.Remove(m_CallStatus);
                if (ca_bindingList.Contains(m_ConferenceCentre)) ca_bindingList.Remove(m_ConferenceCentre);
                if (ca_bindingList.Contains(m_SoftConsole)) ca_bindingList.Remove(m_SoftConsole);
                if (!ca_bindingList.Contains(m_NetworkViewer)) ca_bindingList.Add(m_NetworkViewer);
                m_PersonalAssistant.Description = Properties.Resources.PERSONAL_ASSISTANT_V10;
            }
            else
            {
                // Below 11 only Soft Console is restored. Rows removed by an earlier call with 11
                // or more stay out, and Network Viewer stays in.
                m_chkTFTPServer.Visible = false;
                m_chkLegacyConfigurationWrite.Visible = true;
                this.chkEConf.Visible = true;
                this.m_chkPCPartnerWrite.Visible = true;
                this.m_chkLegacyConfiguration.Visible = true;
                if (!ca_bindingList.Contains(m_SoftConsole)) ca_bindingList.Add(m_SoftConsole);
            }
        }

        /// <summary>
        /// Recomputes Directory Services and Personal Assistant from the two HTTP flags. The hint
        /// works like this: read and write both false give the read text, ", ", then the write
        /// text; read false with write true gives only the read text; read true with write false
        /// gives only the write text; both true give an empty hint. Personal Assistant is Active
        /// only when both flags are set and Limited otherwise, never notActive.
        /// </summary>
        private void updatePADS()
        {
            m_DirectoryServices.Status = (m_bHTTPConfigRead ? eActive.Active : eActive.notActive);
            String hint = "";
            if (!m_bHTTPConfigRead)
            {
                hint = Properties.Resources.PA_HTTP_READ_UNCHECKED;
            }
            if (!m_bHTTPConfigWrite)
            {
                // The separator is needed only when the read text is already in the hint.
                if (!m_bHTTPConfigRead) hint += ", ";
                hint += Properties.Resources.PA_HTTP_WRITE_UNCHECKED;
            }
            m_PersonalAssistant.Hint = hint;
            m_PersonalAssistant.Status = ((m_bHTTPConfigRead && m_bHTTPConfigWrite) ? eActive.Active : eActive.Limited);
            ResizeDGV();
        }

        /// <summary>
        /// Network Viewer is Active only when both the TFTP server flag and the monitor flag are
        /// set. The caller resizes the grid afterwards.
        /// </summary>
        private void updateNetworkViewer()
        {
            m_NetworkViewer.Status = ((m_bTftpServer && m_bSysMon) ? eActive.Active : eActive.notActive);
        }


        #endregion

        #region Properties

        /// <summary>
        /// Set by the config-write and program-code box handlers, not by a binding; it changes no
        /// grid row.
        /// </summary>
        public Boolean bReboot
        {
            get { return m_bReboot; }
            set { m_bReboot = value; }
        }

        /// <summary>
        /// One flag drives three rows: TAPI, Multi Media Module and CRM all switch together between
        /// Active and notActive.
        /// </summary>
        public Boolean bTAPI
        {
            get
            {
                return m_bTAPI;
            }
            set
            {
                m_bTAPI = value;

                if (m_bTAPI)
                {
                    m_TAPI.Status = eActive.Active;
                    m_MultiMediaModule.Status = eActive.Active;
                    m_CRM.Status = eActive.Active;
                }
                else
                {
                    m_TAPI.Status = eActive.notActive;
                    m_MultiMediaModule.Status = eActive.notActive;
                    m_CRM.Status = eActive.notActive;
                }
                ResizeDGV();
            }
        }

        /// <summary>
        /// The Conference Centre row is the only one this flag drives.
        /// </summary>
        public Boolean bEConf
        {
            get
            {
                return m_bEConf;
            }
            set
            {
                m_bEConf = value;
                m_ConferenceCentre.Status = (m_bEConf ? eActive.Active : eActive.notActive);
                ResizeDGV();
            }
        }

        /// <summary>
        /// Only the Upgrade Wizard row follows this flag.
        /// </summary>
        public Boolean bFirmwareUpdate
        {
            get
            {
                return m_bFirmwareUpdate;
            }
            set
            {
                m_bFirmwareUpdate = value;
                m_UpgradeWiz.Status = (m_bFirmwareUpdate ? eActive.Active : eActive.notActive);
                ResizeDGV();
            }
        }

        /// <summary>
        /// Rows that depend on both the PC partner and config read flags are recomputed here and
        /// again in bConfigRead with the same rules, so a change to either rule must be made in
        /// both setters. Delta Server and the two Compact centres are Active with both flags,
        /// Limited with config read only, and notActive without config read. Call Status falls to
        /// Limited rather than notActive.
        /// </summary>
        public Boolean bPCPartner
        {
            get
            {
                return m_bPCPartner;
            }
            set
            {
                m_bPCPartner = value;
                // Runs after the field is stored, because SoftConsoleDisplayCondition reads
                // m_bPCPartner.
                SoftConsoleDisplayCondition();
                m_PhoneManager.Status = (m_bPCPartner ? eActive.Active : eActive.notActive);
                m_AnalogueDECT.Status = ((m_bPCPartner && m_bConfigRead) ? eActive.Active : eActive.notActive);
                m_CallStatus.Status = (m_bPCPartner ? eActive.Active : eActive.Limited);
                if (m_bConfigRead && !m_bPCPartner) m_DeltaServer.Status = eActive.Limited;
                else if (m_bConfigRead && m_bPCPartner) m_DeltaServer.Status = eActive.Active;
                else m_DeltaServer.Status = eActive.notActive;
                m_CompactContactCentre.Status = m_DeltaServer.Status;
                m_CompactBusinessCentre.Status = m_DeltaServer.Status;
                ResizeDGV();
            }
        }

        
        /// <summary>
        /// Network Viewer depends on this flag together with bSysMon, so both setters call
        /// updateNetworkViewer.
        /// </summary>
        public Boolean bTftpServer
        {
            get
            {
                return m_bTftpServer;
            }
            set
            {
                m_bTftpServer = value;
                updateNetworkViewer();
                ResizeDGV();
            }
        }        

        /// <summary>
        /// Voicemail Lite always takes the same status as Voicemail Pro.
        /// </summary>
        public Boolean bVMPro
        {
            get
            {
                return m_bVMPro;
            }
            set
            {
                m_bVMPro = value;
                m_VMPro.Status = (m_bVMPro ? eActive.Active : eActive.notActive);
                m_VMLite.Status = m_VMPro.Status;
                ResizeDGV();
            }
        }

        /// <summary>
        /// Updates the System Monitor row first, then Network Viewer, which also needs the TFTP
        /// server flag.
        /// </summary>
        public Boolean bSysMon
        {
            get
            {
                return m_bSysMon;
            }
            set
            {
                m_bSysMon = value;
                m_SysMonitor.Status = (m_bSysMon ? eActive.Active : eActive.notActive);
                updateNetworkViewer();
                ResizeDGV();
            }
        }

        /// <summary>
        /// Sets the Soft Console status from the PC partner, TFTP directory read and config read
        /// flags, and every combination reaches exactly one branch. Example: partner on, directory
        /// read on and config read off give Limited with the other-user-settings hint. Partner off
        /// gives notActive whatever the other flags are. Only the Limited branch writes the hint.
        /// </summary>
        public void SoftConsoleDisplayCondition()
        {
            if (m_bPCPartner && m_bTFTPDirRead && m_bConfigRead)
            {
                m_SoftConsole.Status = eActive.Active;
            }
            else if (m_bPCPartner && m_bTFTPDirRead && !m_bConfigRead)
            {
                m_SoftConsole.Status = eActive.Limited;
                m_SoftConsole.Hint = Properties.Resources.CANNOT_CHANGE_OTHER_USER_SETTINGS;
            }
            else if (!m_bPCPartner)
            {
                m_SoftConsole.Status = eActive.notActive;
            }
            else if (!m_bTFTPDirRead ) 
            {
                m_SoftConsole.Status = eActive.notActive;
            }            
        }

        /// <summary>
        /// IP DECT is never notActive. Without TFTP directory read it is Limited and shows the
        /// PA_HTTP_READ_UNCHECKED text; with it, it is Active with an empty hint.
        /// </summary>
        public void IPDectDisplayCondition()
        {
            m_IPDect.Status = (m_bTFTPDirRead ? eActive.Active : eActive.Limited);
            m_IPDect.Hint = (m_bTFTPDirRead ? String.Empty : Properties.Resources.PA_HTTP_READ_UNCHECKED);
        }

        /// <summary>
        /// Calls both display-condition methods, because the IP DECT and Soft Console rows each
        /// read this flag.
        /// </summary>
        public Boolean bTFTPDirRead
        {
            get
            {
                return m_bTFTPDirRead;
            }
            set
            {
                m_bTFTPDirRead = value;
                IPDectDisplayCondition();
                SoftConsoleDisplayCondition();            
                ResizeDGV();
            }
        }

        /// <summary>
        /// Both HTTP setters hand off to updatePADS, which also resizes the grid.
        /// </summary>
        public Boolean bHTTPConfigWrite
        {
            get
            {
                return m_bHTTPConfigWrite;
            }
            set
            {
                m_bHTTPConfigWrite = value;
                updatePADS();
            }
        }

        public Boolean bHTTPConfigRead
        {
            get
            {
                return m_bHTTPConfigRead;
            }
            set
            {
                m_bHTTPConfigRead = value;
                updatePADS();
            }
        }

        /// <summary>
        /// Both write rows follow this one flag.
        /// </summary>
        public Boolean bConfigWrite
        {
            get
            {
                return m_bConfigWrite;
            }
            set
            {
                m_bConfigWrite = value;
                m_UpgradeWizWrite.Status = (m_bConfigWrite ? eActive.Active : eActive.notActive);
                m_ConfigWizardSave.Status = m_UpgradeWizWrite.Status;
                ResizeDGV();
            }
        }

        /// <summary>
        /// Besides its two read rows, this flag sets Delta Server, the Compact centres and Analogue
        /// DECT, and re-runs the Soft Console and IP DECT conditions. The Delta Server rule must
        /// match the one in bPCPartner.
        /// </summary>
        public Boolean bConfigRead
        {
            get
            {
                return m_bConfigRead;
            }
            set
            {
                m_bConfigRead = value;
                m_UpgradeWizRead.Status = (m_bConfigRead ? eActive.Active : eActive.notActive);
                m_ConfigWizardOpen.Status = m_UpgradeWizRead.Status;
                if(!m_bConfigRead)
                    m_DeltaServer.Status = eActive.notActive;
                else if(m_bConfigRead && !m_bPCPartner)
                    m_DeltaServer.Status = eActive.Limited;
                else
                    m_DeltaServer.Status = eActive.Active;
                SoftConsoleDisplayCondition();
                // Copied only after Delta Server is final, so the three rows always share one
                // status.
                m_CompactBusinessCentre.Status = m_DeltaServer.Status;
                m_CompactContactCentre.Status = m_DeltaServer.Status;
                m_AnalogueDECT.Status = ((m_bPCPartner && m_bConfigRead) ? eActive.Active : eActive.notActive);
                IPDectDisplayCondition();
                ResizeDGV();
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Fits each column to its widest text and gives the header and every row one common
        /// height. Text is measured with the grid's font on a Graphics created from this control.
        /// Example: a header measuring 60.4 by 13.2 gives width 65 and height 18, and a cell 120.7
        /// wide then raises that column to 125. Heights come only from the headers, so every row
        /// takes the header height.
        /// </summary>
        private void ResizeDGV()
        {
            Graphics g = this.CreateGraphics();
            bool bAns = false;
            int maxHeight = 5;
            for (int i = 0; i < ApSupport_DGV.Columns.Count; i++)
            {
                //Start with the headers widths
                SizeF size = g.MeasureString(ApSupport_DGV.Columns[i].HeaderText, ApSupport_DGV.Font);
                if (size.Height + 5 > maxHeight)
                {
                    maxHeight = (int)size.Height + 5;
                }
                int maxWidth = (int)size.Width + 5;

                //Ignore the status image column because excessive width is better than excessive height
                if (ApSupport_DGV.Columns[i] != Active_column)
                {
                    //Look for wider cells with this column
                    for (int j = 0; j < ApSupport_DGV.Rows.Count; j++)
                    {
                        // Every cell in the two text columns must hold a non-null value, because
                        // ToString is called on it directly.
                        size = g.MeasureString(ApSupport_DGV[i, j].Value.ToString(), ApSupport_DGV.Font);
                        if (size.Width + 5 > maxWidth)
                        {
                            maxWidth = (int)size.Width + 5;
                        }
                    }
                }

                // bAns records whether any width or height changed, so the forced Refresh runs
                // only then; the Invalidate below always queues a repaint.
                if (ApSupport_DGV.Columns[i].Width != maxWidth)
                {
                    bAns = true;
                    ApSupport_DGV.Columns[i].Width = maxWidth;
                }
            }

            ApSupport_DGV.ColumnHeadersHeight = maxHeight;
            for (int i = 0; i < ApSupport_DGV.Rows.Count; i++)
            {
                if (ApSupport_DGV.Rows[i].Height != maxHeight)
                {
                    bAns = true;
                    ApSupport_DGV.Rows[i].Height = maxHeight;
                }
            }

            if (bAns)
            {
                ApSupport_DGV.Refresh();
            }

            //Cleanup
            g.Dispose();

            ApSupport_DGV.Invalidate();
        }

        /// <summary>
        /// Shows the unsecured UDP port warning beside the box that raised the event while that box
        /// is checked, and clears it when the box is unchecked; SetError with an empty string
        /// removes the icon. The sender must be a CheckBox, because the result of the as-cast is
        /// used without a check.
        /// </summary>
        private void UDPportWarningMessage(object sender, System.EventArgs e)
        {
            CheckBox t_Box = sender as CheckBox;
            if (t_Box.Checked == true)
            {
                this.warningProvider.SetError(t_Box, Properties.Resources.sWarningUnsecuredUDPPort);
            }
            else
            {
                this.warningProvider.SetError(t_Box, string.Empty);
            }
        }

        /// <summary>
        /// Same pattern as the UDP handler but with the TCP warning text; the two HTTP boxes use
        /// it.
        /// </summary>
        private void TCPportWarningMessage(object sender, System.EventArgs e)
        {
            CheckBox t_Box = sender as CheckBox;
            if (t_Box.Checked == true)
            {
                this.warningProvider.SetError(t_Box, Properties.Resources.sWarningUnsecuredTCPPort);
            }
            else
            {
                this.warningProvider.SetError(t_Box, string.Empty);
            }
        }

        /// <summary>
        /// Same pattern with the combined TCP and UDP text; only the monitor box uses it.
        /// </summary>
        private void TCPUDPportWarningMessage(object sender, System.EventArgs e)
        {
            CheckBox t_Box = sender as CheckBox;
            if (t_Box.Checked == true)
            {
                this.warningProvider.SetError(t_Box, Properties.Resources.sWarningUnsecuredTCPUDPPort);
            }
            else
            {
                this.warningProvider.SetError(t_Box, string.Empty);
            }
        }

        private void m_chkLegacyConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
        }

        /// <summary>
        /// Also used for the program-code box, so the sender can be either box. Checking sets
        /// bReboot; unchecking clears it only while m_bFirmwareUpdate is false.
        /// </summary>
        private void m_chkLegacyConfigurationWrite_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
            CheckBox checkb = sender as CheckBox;
            if (checkb.Checked == true)
            {
             
                this.bReboot = true;

            }
            else
            {
              
                if (!m_bFirmwareUpdate) this.bReboot = false;
            }
        }

        private void m_chkVMProActive_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
        }

        private void m_chkPCPartnerWrite_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
        }


        /// <summary>
        /// Shares the config-write handler, so this box also gets the UDP warning and can set
        /// bReboot.
        /// </summary>
        private void m_chkProgramCode_CheckedChanged(object sender, EventArgs e)
        {
            m_chkLegacyConfigurationWrite_CheckedChanged(sender, e);
        }

        private void chkTAPI_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
        }

        private void chkEConf_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
        }

        /// <summary>
        /// Removes every warning icon the ErrorProvider shows in this control.
        /// </summary>
        public void ClearChildCheckboxsWarnings()
        {
            warningProvider.Clear();
        }

        /// <summary>
        /// Clears the icons that CheckedChanged handlers set before the control loaded.
        /// </summary>
        private void LegacyApplicationSettings_Load(object sender, EventArgs e)
        {
            ClearChildCheckboxsWarnings();
        }

        private void HTTPCfgRead_cb_CheckedChanged(object sender, EventArgs e)
        {
            TCPportWarningMessage(sender, e);
        }

        /// <summary>
        /// If write is checked while read is not, a 10 ms timer later ticks the read box as well,
        /// so turning on write without read also turns on read. The change is made outside this
        /// handler, after the current event returns.
        /// </summary>
        private void HTTPCfgWrite_cb_CheckedChanged(object sender, EventArgs e)
        {
            TCPportWarningMessage(sender, e);
            if (this.HTTPCfgWrite_cb.Checked && !this.HTTPCfgRead_cb.Checked)
            {
                Timer t = new Timer();
                t.Interval = 10; t.Tick += new EventHandler(t_Tick); t.Enabled = true;
            }
        }

        /// <summary>
        /// Stops and disposes the timer on its first tick, so it fires only once. Setting Checked
        /// raises the read box's own handler, and its binding updates bHTTPConfigRead.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop(); HTTPCfgRead_cb.Checked = true; ((Timer)sender).Dispose();
        }

        private void m_chkSysMonitor_CheckedChanged(object sender, EventArgs e)
        {
            TCPUDPportWarningMessage(sender, e);
        }

        private void m_chkTFTPDirRead_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
        }

        /// <summary>
        /// With the TFTP server box unchecked, the directory-read and voicemail boxes are disabled;
        /// their Checked values and bound flags are left as they are.
        /// </summary>
        private void m_chkTFTPServer_CheckedChanged(object sender, EventArgs e)
        {
            UDPportWarningMessage(sender, e);
            if (!m_chkTFTPServer.Checked)
            {
                // The handler is detached around the Enabled change and then attached again. A new
                // delegate for the same method and target equals the one the designer added, so -=
                // removes it.
                this.m_chkTFTPDirRead.CheckedChanged -= new EventHandler(this.m_chkTFTPDirRead_CheckedChanged);
                this.m_chkTFTPDirRead.Enabled = false;
                this.m_chkTFTPDirRead.CheckedChanged += new EventHandler(this.m_chkTFTPDirRead_CheckedChanged);
                this.m_chkVMProActive.CheckedChanged -= new EventHandler(this.m_chkVMProActive_CheckedChanged);
                this.m_chkVMProActive.Enabled = false;
                this.m_chkVMProActive.CheckedChanged += new EventHandler(this.m_chkVMProActive_CheckedChanged);
            }
            else
            {
                // Always true in this branch.
                if (m_chkTFTPServer.Checked)
                {
                    this.m_chkTFTPDirRead.Enabled = true;
                    this.m_chkVMProActive.Enabled = true;
                }
            }
        }
        #endregion
    }
}
