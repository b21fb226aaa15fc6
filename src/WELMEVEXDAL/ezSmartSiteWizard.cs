/*
 * Every "Insert" method for business details actually runs an UPDATE on an existing T_Profiles
 * row, so the profile must already exist; an unknown Profile_ID silently changes nothing. Wizard
 * progress is written by two upserts on T_ezSmartSiteWizard. On a key collision, each upsert
 * overwrites only its own column and Modified_Date. Templates, help topics and glossary entries
 * form two-level trees: a top-level row has a master id of 0, and a child row holds its parent's
 * id. The Master calls fetch the top level, and the ForMasterID calls fetch one branch.
 */
using System.Data;

namespace WELMEVEXDAL
{
    /// <summary>
    /// The site wizard: a profile's business details, its template, and the help and glossary menus
    /// </summary>
    public static class ezSmartSiteWizard
    {
        #region Business details
        /// <summary>
        /// businessName is written to Profile_name. Nothing is inserted, so the profile row has to
        /// exist beforehand.
        /// </summary>
        public static void InsertBusinessContactDetails(int profileID, string contactName, string businessName, string contactEmail)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_ContactName=@contactName, Profile_name=@businessName, Profile_ContactEmail=@contactEmail WHERE Profile_ID=@profileID",
                new { profileID, contactName, businessName, contactEmail });
        }

        /// <summary>
        /// Every listed column is overwritten, with null or empty values too. A caller editing one
        /// field must therefore pass the current values of the others. phoneNumber goes into
        /// Mobile_Number.
        /// </summary>
        public static void InsertBusinessAddress(int profileID, string streetAddress1, string streetAddress2, string profileCity, string profileState, string profileZipCode, string phoneNumber, string extNo, string faxNo, string webSiteUrl1, string webSiteUrl2)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_StreetAddress1=@streetAddress1, Profile_StreetAddress2=@streetAddress2, Profile_City=@profileCity, Profile_State=@profileState,"
                + " Profile_Zipcode=@profileZipCode, Mobile_Number=@phoneNumber, Profile_Ext=@extNo, Profile_Fax=@faxNo, Profile_WebSite1=@webSiteUrl1, Profile_WebSite2=@webSiteUrl2 WHERE Profile_ID=@profileID",
                new { profileID, streetAddress1, streetAddress2, profileCity, profileState, profileZipCode, phoneNumber, extNo, faxNo, webSiteUrl1, webSiteUrl2 });
        }

        /// <summary>
        /// Hours, days and keywords are stored as the strings given, with no parsing or format
        /// check.
        /// </summary>
        public static void InsertBusinessHours(int profileID, string profileBusinessHours, string profileBusinessDays, string businessKeywords)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_BusinessHours=@profileBusinessHours, Profile_BusinessDays=@profileBusinessDays, Business_Keywords=@businessKeywords WHERE Profile_ID=@profileID",
                new { profileID, profileBusinessHours, profileBusinessDays, businessKeywords });
        }

        /// <summary>
        /// Two description arguments go to different columns: profileBusinessDescription to
        /// Profile_Description and businessDescription to Profile_Aboutus. Swapping them at a call
        /// site swaps the stored texts. Employee count and duration are kept as strings.
        /// </summary>
        public static void InsertBusinessDescription(int profileID, string profileBusinessDescription, string noOfEmployess, string businessDuration, string profileMission, string profileCoreValues, string businessDescription, string profileEntity)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_Description=@profileBusinessDescription, No_Of_Emp=@noOfEmployess, Business_duration=@businessDuration, Profile_Mission=@profileMission,"
                + " Profile_CoreValues=@profileCoreValues, Profile_Aboutus=@businessDescription, Profile_Entity=@profileEntity WHERE Profile_ID=@profileID",
                new { profileID, profileBusinessDescription, noOfEmployess, businessDuration, profileMission, profileCoreValues, businessDescription, profileEntity });
        }

        /// <summary>
        /// Replaces the whole Local_memberships value with the string given.
        /// </summary>
        public static void InsertBusinessMembership(int profileID, string profileLocalMembership)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Local_memberships=@profileLocalMembership WHERE Profile_ID=@profileID", new { profileID, profileLocalMembership });
        }

        /// <summary>
        /// The one address is matched against both Username and User_email, so more than one user
        /// can come back. The LEFT JOIN gives a row per profile of each user, or one row with null
        /// profile columns when a user has no profile.
        /// </summary>
        public static DataTable PopulateUserContacts(string emailAddress)
        {
            return DataAccess.GetDataTable("SELECT u.User_ID, u.Username, u.Firstname, u.Lastname, u.User_email, u.Mobile_Number, p.Profile_ID, p.Profile_name, p.Profile_ContactName, p.Profile_ContactEmail"
                + " FROM T_Users u LEFT JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE u.Username=@emailAddress OR u.User_email=@emailAddress", new { emailAddress });
        }
        #endregion

        #region Wizard and templates
        /// <summary>
        /// On a key collision only Wizard_Mode and Modified_Date change, so this and
        /// InsertezSmartSiteOption can run in either order without erasing each other's column.
        /// </summary>
        public static void InsertezSmartSiteWizard(int userID, int wizardMode)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ezSmartSiteWizard (User_ID, Wizard_Mode) VALUES (@userID, @wizardMode) ON DUPLICATE KEY UPDATE Wizard_Mode=@wizardMode, Modified_Date=NOW()",
                new { userID, wizardMode });
        }

        /// <summary>
        /// A first insert from here leaves Wizard_Mode to the table default; a later mode call
        /// fills it in.
        /// </summary>
        public static void InsertezSmartSiteOption(int userID, int wizardOption)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ezSmartSiteWizard (User_ID, Wizard_Option) VALUES (@userID, @wizardOption) ON DUPLICATE KEY UPDATE Wizard_Option=@wizardOption, Modified_Date=NOW()",
                new { userID, wizardOption });
        }

        public static DataTable CheckEzsmartsiteStatus(int glossaryMasterID)
        {
            return DataAccess.GetDataTable("SELECT User_ID, Wizard_Mode, Wizard_Option, Modified_Date FROM T_ezSmartSiteWizard WHERE User_ID=@UserID", new { UserID = glossaryMasterID });
        }

        /// <summary>
        /// Master_ID 0 marks top-level templates, listed in Order_No order.
        /// </summary>
        public static DataTable GetezSmartSiteMasterTemplates()
        {
            return DataAccess.GetDataTable("SELECT Template_ID, Template_Name, Template_Image FROM T_ezSmartSiteTemplates WHERE Master_ID=0 ORDER BY Order_No");
        }

        /// <summary>
        /// Returns an empty table for a template that has no children.
        /// </summary>
        public static DataTable GetezSmartSiteChildTemplatesForMasterID(int masterID)
        {
            return DataAccess.GetDataTable("SELECT Template_ID, Master_ID, Template_Name, Template_Image FROM T_ezSmartSiteTemplates WHERE Master_ID=@masterID ORDER BY Order_No", new { masterID });
        }

        /// <summary>
        /// Exact name match, so the result can have zero rows or, if names repeat, several.
        /// </summary>
        public static DataTable GetezSmartSiteTemplateDetailsForTemplateName(string templatename)
        {
            return DataAccess.GetDataTable("SELECT Template_ID, Master_ID, Template_Name, Template_Image FROM T_ezSmartSiteTemplates WHERE Template_Name=@templatename", new { templatename });
        }

        /// <summary>
        /// The template is stored by name, not by Template_ID, and id is recorded in Modified_By.
        /// </summary>
        public static void UpdateezSmartSiteTemaplteForProfileID(int profileID, string templateName, int id)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Template_Name=@templateName, Modified_By=@id WHERE Profile_ID=@profileID", new { profileID, templateName, id });
        }
        #endregion

        #region Help and glossary
        /// <summary>
        /// Top-level help items are filtered by the lite flag. Items with a null Vertical_Name
        /// appear for every vertical; the rest appear only when the name matches. A null
        /// VerticalName matches nothing in SQL, so only the vertical-free items come back.
        /// </summary>
        public static DataTable GetHelpMasterMenuItems(bool isLiteVersion, string VerticalName)
        {
            return DataAccess.GetDataTable("SELECT Help_ID, Help_Name FROM T_HelpMenu WHERE HelpMaster_ID=0 AND IsLiteVersion=@isLiteVersion AND (Vertical_Name IS NULL OR Vertical_Name=@VerticalName) ORDER BY Order_No",
                new { isLiteVersion, VerticalName });
        }

        /// <summary>
        /// Children are filtered by parent only; the lite and vertical filters of the top level are
        /// not applied here.
        /// </summary>
        public static DataTable GetHelpChildMenuForMasterID(int helpMasterID)
        {
            return DataAccess.GetDataTable("SELECT Help_ID, HelpMaster_ID, Help_Name FROM T_HelpMenu WHERE HelpMaster_ID=@helpMasterID ORDER BY Order_No", new { helpMasterID });
        }

        public static DataTable GetHelpmenuDetailsbyHelpID(int helpID)
        {
            return DataAccess.GetDataTable("SELECT Help_ID, HelpMaster_ID, Help_Name, Help_Content, Video_File FROM T_HelpMenu WHERE Help_ID=@helpID", new { helpID });
        }

        /// <summary>
        /// Content and video are overwritten together, so passing null for helpVideo clears the
        /// stored video file.
        /// </summary>
        public static void UpdateHelpContentbyHelpID(int helpID, string helpcontent, string helpVideo)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_HelpMenu SET Help_Content=@helpcontent, Video_File=@helpVideo WHERE Help_ID=@helpID", new { helpID, helpcontent, helpVideo });
        }

        /// <summary>
        /// The glossary tree has the same shape as the help tree, but it has no version or vertical
        /// filter.
        /// </summary>
        public static DataTable GetGlossaryMasterMenuItems()
        {
            return DataAccess.GetDataTable("SELECT Glossary_ID, Glossary_Name FROM T_Glossary WHERE GlossaryMaster_ID=0 ORDER BY Order_No");
        }

        public static DataTable GetGlossaryChildMenuForMasterID(int glossaryMasterID)
        {
            return DataAccess.GetDataTable("SELECT Glossary_ID, GlossaryMaster_ID, Glossary_Name FROM T_Glossary WHERE GlossaryMaster_ID=@glossaryMasterID ORDER BY Order_No", new { glossaryMasterID });
        }

        public static DataTable GetGlossarymenuDetailsbyGlossaryID(int glossaryID)
        {
            return DataAccess.GetDataTable("SELECT Glossary_ID, GlossaryMaster_ID, Glossary_Name, Glossary_Content FROM T_Glossary WHERE Glossary_ID=@glossaryID", new { glossaryID });
        }

        public static void UpdateGlossaryContentbyGlossaryID(int glossaryID, string glossarycontent)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Glossary SET Glossary_Content=@glossarycontent WHERE Glossary_ID=@glossaryID", new { glossaryID, glossarycontent });
        }
        #endregion
    }
}
