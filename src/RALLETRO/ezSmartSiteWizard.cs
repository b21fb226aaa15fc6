/*
 * Exposes wizard, template, help menu, glossary and contact operations as instance methods. Each
 * method forwards its arguments unchanged and in order to the same-named static method of
 * WELMEVEXDAL.ezSmartSiteWizard, and returns that method's DataTable where there is one. No
 * validation, caching or exception handling happens here, so nulls and data-layer exceptions reach
 * callers as they are. The class keeps no state, so an instance can be created per call and its
 * methods used in any order. The data-access class is written with its namespace because this file
 * does not import WELMEVEXDAL, and the bare name would resolve to this class itself.
 */
using System.Data;

namespace RALLETRO
{
    public class ezSmartSiteWizard
    {
        ///<summary>
        ///Insert BusinessContactDetails for the profile
        ///</summary>  
        /// <param name="contactName" type="string"></param>
        /// <param name="businessName" type="string"></param>
        /// <param name="contactEmail" type="string"></param>
        /// <returns>No Return Value</returns>
        public void InsertBusinessContactDetails(int profileID, string contactName, string businessName, string contactEmail)
        {
            // All four values are passed by position. Swapping two of the string arguments would
            // still compile and store them in the wrong fields.
            WELMEVEXDAL.ezSmartSiteWizard.InsertBusinessContactDetails(profileID, contactName, businessName, contactEmail);
        }

        ///<summary>
        ///Insert BusinessAddress for the profile
        ///</summary>         
        /// <param name="profileID" type="int"></param>
        /// <param name="streetAddress1" type="string"></param>
        /// <param name="streetAddress2" type="string"></param>
        /// <param name="profileCity" type="string"></param>
        /// <param name="profileState" type="string"></param>
        /// <param name="profileZipCode" type="string"></param>
        /// <param name="phoneNumber" type="string"></param>
        /// <param name="extNo" type="string"></param>
        /// <param name="faxNo" type="string"></param>
        /// <param name="webSiteUrl1" type="string"></param>
        /// <param name="webSiteUrl2" type="string"></param>
        /// <returns>No Return Value</returns>
        public void InsertBusinessAddress(int profileID, string streetAddress1, string streetAddress2, string profileCity, string profileState, string profileZipCode, string phoneNumber, string extNo, string faxNo, string webSiteUrl1, string webSiteUrl2)
        {
            // Ten string arguments follow the int and are matched by position only. Reordering a
            // parameter here or in the data-access signature compiles silently and misplaces
            // values.
            WELMEVEXDAL.ezSmartSiteWizard.InsertBusinessAddress(profileID, streetAddress1, streetAddress2, profileCity, profileState,
                                                                        profileZipCode, phoneNumber, extNo, faxNo, webSiteUrl1, webSiteUrl2);
        }

        ///<summary>
        ///Insert BusinessHours for the profile
        ///</summary>        
        /// <param name="profileBusinessHours" type="string"></param>
        /// <param name="profileBusinessDays" type="string"></param>
        /// <param name="businessKeywords" type="string"></param>
        /// <returns>No Return Value</returns>
        public void InsertBusinessHours(int profileID, string profileBusinessHours, string profileBusinessDays, string businessKeywords)
        {
            WELMEVEXDAL.ezSmartSiteWizard.InsertBusinessHours(profileID, profileBusinessHours, profileBusinessDays, businessKeywords);
        }

        ///<summary>
        ///Insert BusinessDescription for the profile
        ///</summary>        
        /// <param name="profileBusinessDescription" type="string"></param>
        /// <param name="noOfEmployess" type="string"></param>
        /// <param name="businessDuration" type="string"></param>
        /// <param name="profileMission" type="string"></param>
        /// <param name="profileCoreValues" type="string"></param>
        /// <param name="businessDescription" type="string"></param>
        /// <param name="profileEntity" type="string"></param>
        public void InsertBusinessDescription(int profileID, string profileBusinessDescription, string noOfEmployess, string businessDuration, string profileMission, string profileCoreValues, string businessDescription, string profileEntity)
        {
            // profileBusinessDescription and businessDescription are separate arguments and both
            // are forwarded, second and seventh, so their order must be kept.
            WELMEVEXDAL.ezSmartSiteWizard.InsertBusinessDescription(profileID, profileBusinessDescription, noOfEmployess, businessDuration, profileMission, profileCoreValues, businessDescription, profileEntity);
        }

        ///<summary>
        ///Insert BusinessMembership for the profile
        ///</summary>        
        /// <param name="profileLocalMembership" type="string"></param>
        public void InsertBusinessMembership(int profileID, string profileLocalMembership)
        {
            WELMEVEXDAL.ezSmartSiteWizard.InsertBusinessMembership(profileID, profileLocalMembership);
        }


        ///<summary>
        ///Insert ezSmartsiteWizard details
        ///</summary>
        /// <param name="wizardMode" type="int"></param>
        public void InsertezSmartSiteWizard(int userID, int wizardMode)
        {
            // Both wizard methods key on userID rather than a profile ID, unlike the
            // business-detail inserts above.
            WELMEVEXDAL.ezSmartSiteWizard.InsertezSmartSiteWizard(userID, wizardMode);
        }

        ///<summary>
        ///Insert ezSmartsite option
        ///</summary>
        /// <param name="wizardOption" type="int"></param>
        public void InsertezSmartSiteOption(int userID, int wizardOption)
        {
            WELMEVEXDAL.ezSmartSiteWizard.InsertezSmartSiteOption(userID, wizardOption);
        }

        public DataTable GetezSmartSiteMasterTemplates()
        {
            // No rows are filtered or reshaped here; the caller gets whatever table the data layer
            // returns.
            return WELMEVEXDAL.ezSmartSiteWizard.GetezSmartSiteMasterTemplates();
        }

        public DataTable GetezSmartSiteChildTemplatesForMasterID(int masterID)
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetezSmartSiteChildTemplatesForMasterID(masterID);
        }

        public void UpdateezSmartSiteTemaplteForProfileID(int profileID, string templateName,int id)
        {
            // The extra id is forwarded as the third argument, after the template name.
            WELMEVEXDAL.ezSmartSiteWizard.UpdateezSmartSiteTemaplteForProfileID(profileID, templateName, id);
        }

        public DataTable GetezSmartSiteTemplateDetailsForTemplateName(string templatename)
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetezSmartSiteTemplateDetailsForTemplateName(templatename);
        }

        public DataTable GetHelpMasterMenuItems(bool isLiteVersion, string VerticalName)
        {
            // The lite flag and VerticalName are both forwarded; a null VerticalName is passed on
            // as null.
            return WELMEVEXDAL.ezSmartSiteWizard.GetHelpMasterMenuItems(isLiteVersion, VerticalName);
        }

        public DataTable GetHelpChildMenuForMasterID(int helpMasterID)
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetHelpChildMenuForMasterID(helpMasterID);
        }

        public DataTable GetHelpmenuDetailsbyHelpID(int helpID)
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetHelpmenuDetailsbyHelpID(helpID);
        }

        public void UpdateHelpContentbyHelpID(int helpID, string helpcontent, string helpVideo)
        {
             // Nothing is returned, so a caller cannot tell from this method whether any row
             // matched helpID.
             WELMEVEXDAL.ezSmartSiteWizard.UpdateHelpContentbyHelpID(helpID,helpcontent,helpVideo);
        }
        
        public DataTable PopulateUserContacts(string emailAddress)
        {
            // The email address is passed exactly as given, with no trimming or case change
            // applied here.
            return WELMEVEXDAL.ezSmartSiteWizard.PopulateUserContacts(emailAddress);
        }

        public DataTable GetGlossaryMasterMenuItems()
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetGlossaryMasterMenuItems();
        }

        public DataTable GetGlossaryChildMenuForMasterID(int glossaryMasterID)
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetGlossaryChildMenuForMasterID(glossaryMasterID);

        }

        public DataTable GetGlossarymenuDetailsbyGlossaryID(int glossaryID)
        {
            return WELMEVEXDAL.ezSmartSiteWizard.GetGlossarymenuDetailsbyGlossaryID(glossaryID);
        }

        public void UpdateGlossaryContentbyGlossaryID(int glossaryID, string glossarycontent)
        {
            // As with the help update, there is no return value to confirm that glossaryID matched
            // a row.
            WELMEVEXDAL.ezSmartSiteWizard.UpdateGlossaryContentbyGlossaryID(glossaryID, glossarycontent);
        }


        public DataTable CheckEzsmartsiteStatus(int glossaryMasterID)
        {
            // The parameter named glossaryMasterID is forwarded as the only argument to
            // CheckEzsmartsiteStatus.
            return WELMEVEXDAL.ezSmartSiteWizard.CheckEzsmartsiteStatus(glossaryMasterID);
        }

    }
}
