
namespace CoreServices
{
    /* The class is different than other similar classes because it doesn't use CManagedSecurityRecord
     * as a base.
     * This class can create the new CfgSecSARGroupGuid with the proper initialization
     */
    public partial class ManagedCfgSecSARGroupGuid
    {
        /// <summary>
        /// Either allocated by the string constructor or borrowed from the caller. This class never
        /// frees it.
        /// </summary>
        unsafe CfgSecSARGroupGuid* m_pCfgSecSARGroupGuid;

        //when creating a new ManagedCfgSecSARGroupGuid, m_pCfgSecSARGroupGuid will get a pointer to CfgSecSARGroupGuid
        unsafe public ManagedCfgSecSARGroupGuid(string strGUID)
        {
            //will initialize CfgSecSARGroupGuid() constructor
            CfgSecSARGroupGuid* pNew = (CfgSecSARGroupGuid*)xnew(sizeof(CfgSecSARGroupGuid));
            // pSG stays null if the allocation fails. The GUID copy below then dereferences a null
            // pointer.
            CfgSecSARGroupGuid* pSG = null;

            if (pNew != null)
                pSG = ConstructCfgSecSARGroupGuid(pNew);

            m_pCfgSecSARGroupGuid = pSG;

            // The GUID is written only after the record has been initialised, so the
            // initialisation cannot overwrite it.
            ManagedAssistant.CopyGuidFromString(pSG->GUID, strGUID);

        }//ManagedCfgSecSARGroupGuid()

        //when entering an existing pCfgsecSARGroupGuid as an argument, m_pCfgSecSARGroupGuid points to it
        unsafe public ManagedCfgSecSARGroupGuid(CfgSecSARGroupGuid* m_pCfgSecSARGroupGuid)
        {
            // The parameter name shadows the field, so this. is required here. Without it the
            // assignment would go to the parameter itself.
            this.m_pCfgSecSARGroupGuid = m_pCfgSecSARGroupGuid;
        }
        unsafe public string SarGroupGuid
        {
            set
            {
                ManagedAssistant.CopyGuidFromString(this.m_pCfgSecSARGroupGuid->GUID, value);
            }

            get
            {
                string str = "";
                str = ManagedAssistant.GuidAsString(this.m_pCfgSecSARGroupGuid->GUID);
                return str;
            }
        }

    }//ManagedCfgSecSARGroupGuid()
}// namespace CoreServices
