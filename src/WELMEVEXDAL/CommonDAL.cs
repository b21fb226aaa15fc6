using System;
using System.Collections.Generic;
using System.Data;

namespace WELMEVEXDAL
{
    public static class CommonDAL
    {
        #region Newsletters and scheduled counts
        public static void ArchiveSelectedNewsletter(int id, bool archiveFlag, string module, int userID)
        {
            throw new NotImplementedException();
        }

        public static string GetScheduledCount(int detailID, int flag)
        {
            throw new NotImplementedException();
        }

        public static void RemainingScheduledEmailsCount(int userID, int profileID, int totalEmails, out int remainingEmailCount)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Address book
        public static DataTable GetcontactgroupnameforEmailID(string emailID, int userID)
        {
            throw new NotImplementedException();
        }

        public static void AddandUpdateEmaiContacts(string firstname, string lastname, string email, string address, string phone,
            string description, int userid, int schID, string emailType, int contactID)
        {
            throw new NotImplementedException();
        }

        public static DataTable SelectEmailContact(int userID, int contactID)
        {
            throw new NotImplementedException();
        }

        public static int DeleteEmailContact(int contactID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetEmailContacts(bool flag, int userID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Verticals and domains
        public static DataTable GetBulletinCategoriesByVertical(int profileID, bool? contentModule)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetDomainDetails(string verticalDomain)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetVerticalConfigsByType(string domainName, string configType)
        {
            return DataAccess.GetDataTable("SELECT c.Name, c.Value FROM T_VerticalConfigs c JOIN T_Verticals v ON v.Vertical_ID=c.Vertical_ID"
                + " WHERE (v.Domain_Name=@domainName OR v.Vertical_Name=@domainName) AND c.Config_Type=@configType ORDER BY c.Config_ID", new { domainName, configType });
        }

        public static string GetCustomFormHeader(int userID)
        {
            throw new NotImplementedException();
        }

        public static string GetVerticalDomain(string vertical)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical ORDER BY Vertical_ID LIMIT 1", new { vertical }));
        }

        public static string GetDomainNameByCountry(int userID)
        {
            throw new NotImplementedException();
        }

        public static string GetDomainNameByCountryVertical(string vertical, string country)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical AND Country=@country ORDER BY Vertical_ID LIMIT 1", new { vertical, country }));
        }

        public static DataTable GetCountries()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Call alerts, tracking and logs
        public static DataTable GetPublicCallAlerts(int profileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPrivateCallAlerts(int profileID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateUserTracking(int schHisID, string emailType, string countryCode, string countryName, string cityName,
            string regionCode, string regionName, string zipCode, string latitude, string longitude, string ipAddress, string browser)
        {
            throw new NotImplementedException();
        }

        public static void InsertUserActivityLog(string pDescription, string pNavigationLink, int pUserID, int pProfileID, DateTime pCreatedDate, int pCreatedBy)
        {
            throw new NotImplementedException();
        }

        public static void InsertErrorLog(string pErrorType, string pMessage, string pStrackTrace, string pInnerException, string pData, string pPageName, string pMethodName)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ErrorLog (Error_Type, Message, Stack_Trace, Inner_Exception, Data, Page_Name, Method_Name) VALUES (@pErrorType, @pMessage, @pStrackTrace, @pInnerException, @pData, @pPageName, @pMethodName)",
                new { pErrorType, pMessage, pStrackTrace, pInnerException, pData, pPageName, pMethodName });
        }
        #endregion

        #region Short URLs and auto-share
        public static DataTable GetContentItems()
        {
            throw new NotImplementedException();
        }

        public static void UpdateShortenURl(int insertedID, string shortenUrl, string type)
        {
            throw new NotImplementedException();
        }

        public static DateTime GetScheduleDateInPST(int profileID, DateTime dateScheduled)
        {
            throw new NotImplementedException();
        }

        public static DataTable CheckAutoShareRecordExists(string contentType, int contentId, string contentTitle)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSocialShareDetails(int UserId, string MediaType)
        {
            throw new NotImplementedException();
        }

        public static void UpdateSocialShareStatus(int UserID, int StatusFlag, string MediaType, int ContentID, int SentFlag)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Help videos
        public static string GetPlayerVideoById(int videoId)
        {
            throw new NotImplementedException();
        }

        public static List<string> GetHelpSearchDetails(string helpName, bool isLiteVersion)
        {
            throw new NotImplementedException();
        }

        public static string GetHelpNameByID(int helpId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAppDefaultDataForWeb(int profileId, bool isAll, string searchTypes)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllVideos(string searchVideo, string domainName, int start, int end, string isLiteVersion)
        {
            throw new NotImplementedException();
        }

        public static void InsertHelpVideoViews(int videoId, int profileId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetLiteVideosByType(string videoType, string domainName)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Display order
        public static void UpdateDisplayOrderType(int pProfileID, int pUserModuleID, int pDispalyOrderType, string pButtonType)
        {
            throw new NotImplementedException();
        }

        public static string GetTabNameByType(int userId, string tabType)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Dashboard and call-module images
        private const string ImageSelect = "SELECT Image_ID, Profile_ID, UserModule_ID, User_ID, Image_Path, Image_Name, Image_Dimension, Created_Date FROM T_ProfileImages";
        private const string ImageInsert = "INSERT INTO T_ProfileImages (Profile_ID, UserModule_ID, User_ID, Image_Path, Image_Name, Image_Dimension, Created_User)";

        public static void AddProfileAccessTypes(string message, string messageType, int userId, int profileId, int createdUser)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_ProfileAccessTypes (Profile_ID, User_ID, Message, Message_Type, Created_User) VALUES (@profileId, @userId, @message, @messageType, @createdUser)",
                new { message, messageType, userId, profileId, createdUser });
        }

        public static DataTable GetProfileAccessTypes(int profileId, string messagetype)
        {
            return DataAccess.GetDataTable("SELECT AccessType_ID, Profile_ID, User_ID, Message, Message_Type, Created_User, Created_Date FROM T_ProfileAccessTypes"
                + " WHERE Profile_ID=@profileId AND Message_Type=@messagetype ORDER BY AccessType_ID DESC", new { profileId, messagetype });
        }

        public static bool CheckUserProfileImage(int profileId, string imgName)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ProfileImages WHERE Profile_ID=@profileId AND UserModule_ID=0 AND Image_Name=@imgName AND IsDeleted=0",
                new { profileId, imgName })) > 0;
        }

        public static void InsertUserProfileImage(int profileId, int userId, int createdUser, string imgPath, string imgName, string imgDimension)
        {
            DataAccess.ExecuteNonQuery(ImageInsert + " VALUES (@profileId, 0, @userId, @imgPath, @imgName, @imgDimension, @createdUser)",
                new { profileId, userId, createdUser, imgPath, imgName, imgDimension });
        }

        public static DataTable GetUserProfileImages(int profileId, string searchImage)
        {
            return DataAccess.GetDataTable(ImageSelect + " WHERE Profile_ID=@profileId AND UserModule_ID=0 AND IsDeleted=0 AND Image_Name LIKE CONCAT('%', @searchImage, '%') ORDER BY Image_ID DESC",
                new { profileId, searchImage });
        }

        public static void DeleteUserProfileImage(int imageId, int modifiedUser)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_ProfileImages SET IsDeleted=1, Modified_User=@modifiedUser, Modified_Date=NOW() WHERE Image_ID=@imageId", new { imageId, modifiedUser });
        }

        public static DataTable GetCallModuleProfileImages(int userModuleId, string searchImage)
        {
            return DataAccess.GetDataTable(ImageSelect + " WHERE UserModule_ID=@userModuleId AND IsDeleted=0 AND Image_Name LIKE CONCAT('%', @searchImage, '%') ORDER BY Image_ID DESC",
                new { userModuleId, searchImage });
        }

        public static bool CheckCallModuleProfileImage(int usermoduleId, string imgName)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ProfileImages WHERE UserModule_ID=@usermoduleId AND Image_Name=@imgName AND IsDeleted=0",
                new { usermoduleId, imgName })) > 0;
        }

        public static void InsertCallModuleProfileImage(int usermoduleId, int profileId, int userId, int createdUser,
            string imgPath, string imgName, string imgDimension)
        {
            DataAccess.ExecuteNonQuery(ImageInsert + " VALUES (@profileId, @usermoduleId, @userId, @imgPath, @imgName, @imgDimension, @createdUser)",
                new { usermoduleId, profileId, userId, createdUser, imgPath, imgName, imgDimension });
        }

        public static void DeleteCallModuleProfileImage(int imageId, int modifiedUser)
        {
            DeleteUserProfileImage(imageId, modifiedUser);
        }

        /// <summary>
        /// Gives a new call module the system images of its module type for the profile's vertical
        /// </summary>
        public static void AddCallModuleDefaultImages(int userModuleID, int profileId, int userID, int cUserID, string pModuleType)
        {
            DataAccess.ExecuteNonQuery(ImageInsert + " SELECT p.Profile_ID, @userModuleID, @userID, s.Image_Path, s.Image_Name, s.Image_Dimension, @cUserID"
                + " FROM T_SystemImages s JOIN T_Verticals v ON v.Domain_Name=s.Domain_Name JOIN T_Profiles p ON p.Vertical=v.Vertical_Name"
                + " WHERE p.Profile_ID=@profileId AND s.Module_Name=@pModuleType ORDER BY s.Order_No", new { userModuleID, profileId, userID, cUserID, pModuleType });
        }

        public static DataTable GetSystemImages(string ModuleName, string DomainName)
        {
            return DataAccess.GetDataTable("SELECT SystemImage_ID, Module_Name, Domain_Name, Image_Path, Image_Name, Image_Dimension FROM T_SystemImages"
                + " WHERE Module_Name=@ModuleName AND Domain_Name=@DomainName ORDER BY Order_No", new { ModuleName, DomainName });
        }
        #endregion

        #region Call-module defaults and custom modules
        public static DataTable GetCallModuleDefaultitems(string domainName, string pModuleType)
        {
            throw new NotImplementedException();
        }

        public static int InsertUpdatePublicCallIndexData(int CustomID, int ProfileID, int UserID, string Title, string ImageUrls,
            string MobileNumber, bool IsAutoEmail, string Email_Description, string Email_GroupIDs, bool IsAutoTextMessage,
            string SMS_Description, string SMS_GroupIDs, bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive, int CreatedUser,
            int ModifyUser, int UserModuleID, bool IsDeleted, bool IsPublish, bool IsPublic, string Email_Subject, string SMS_Subject, string Description,
            string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsAnonymous, bool IsUploadImage)
        {
            throw new NotImplementedException();
        }

        public static int InsertUserCustomModules(int ProfileID, int UserID, int createdUser, int module,
            string appIcon, string tabName, bool isActive, DateTime createdDate, DateTime modifyDate, DateTime expiredDate,
            string pButtonType, string purchaseType, string manageUrl, bool isHasChilds, string pAccessType, int pOrderDetailsID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllAppMessagesCountForDashboard(int pUserID, int pProfileID)
        {
            throw new NotImplementedException();
        }

        public static void UpdatePrivateQRConnectCreditsReduceUsage(int ProfileID, int usageReduceQuantity)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Other
        public static void Insert_OTP_Logs(string content, int profileID, int userID, string otpCode, string toMobileNumber, string deviceID, string status, string methodName)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
