/*
 * Specializes IPAddressControl for subnet masks by turning on allowNetMasks, which the base
 * txtField_Validating passes to ValidationHelpers.ValidateIPAddressEntry. It also carries an
 * AssociatedIPAddress.
 */
using System;
using System.ComponentModel;

namespace WindowsControlLibrary
{
    public class IPNetMaskControl : IPAddressControl
    {
        // Fields
        private System.Net.IPAddress m_associatedIPaddress;
        private System.ComponentModel.IContainer components;

        // Properties
        public System.Net.IPAddress AssociatedIPAddress
        {
            get
            {
                return m_associatedIPaddress;
            }
            set
            {
                // A null value is ignored and the previous address is kept. A value equal to the
                // current one leaves the field as it is, and any other value replaces it.
                if (value != null)
                {
                    if (m_associatedIPaddress == null)
                    {
                        m_associatedIPaddress = value;
                        return;
                    }
                    if (!m_associatedIPaddress.Equals(value))
                    {
                        m_associatedIPaddress = value;
                        return;
                    }
                }
            }
        }

        // Methods
        public IPNetMaskControl()
        {
            // The base constructor has already built and fixed up the boxes, so this flag is in
            // force before any validation runs.
            allowNetMasks = true;
            InitializeComponent();
            IPAddressControl.FixupControls(this);
        }

        protected override void Dispose(bool disposing)
        {
            // This components field belongs to this class and is separate from the base class's
            // private one. base.Dispose then releases the base's container and its error
            // providers.
            if (disposing && (components != null))
            {            
                //Reclaim unmanaged resources held by the error provider icons
                try
                {
                    this.EP.Icon.Dispose();
                    this.WP.Icon.Dispose();
                    this.IP.Icon.Dispose();
                }
                catch { }

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IPNetMaskControl
            // 
            this.Name = "IPNetMaskControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
