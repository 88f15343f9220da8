/*
 * Holds one application's description, hint and access status, and turns the status into an icon
 * taken from a shared image list. The hint is only exposed while the status is Limited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPO3p2Controls
{
    enum eActive { notActive = 1, Active = 2, Limited = 3 }

    class ConfigApplication
    {
        eActive m_Status;
        String m_Description;
        String m_Hint;

        /// <summary>
        /// Shared by every instance and must be assigned, holding at least three images, before
        /// StatusImage is read.
        /// </summary>
        public static ImageList rightsImages;

        public eActive Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        public Image StatusImage
        {
            get
            {
                switch (this.Status)
                {
                    case eActive.Active:
                        return rightsImages.Images[1];
                    case eActive.Limited:
                        return rightsImages.Images[2];
                    case eActive.notActive:
                    // Any value outside the enum, such as a cast 0, falls through to image 0, like
                    // notActive.
                    default:
                        return rightsImages.Images[0];
                }
            }
        }

        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public String Hint 
        {
            get
            {
                // The stored hint is kept, so setting the status back to Limited exposes it again.
                if (this.Status != eActive.Limited)
                    return "";
                return m_Hint;
            }
            set { m_Hint = value; }
        }

        internal ConfigApplication()
        {
            m_Description = "";
            m_Hint = "";
            m_Status = eActive.notActive;
        }

        internal ConfigApplication(String Description, String Hint, eActive Active)
        {
            m_Description = Description;
            m_Hint = Hint;
            m_Status = Active;
        }

        /// <summary>
        /// Controls that display items through ToString show the description.
        /// </summary>
        public override String ToString()
        {
            return m_Description;
        }
    }
}
