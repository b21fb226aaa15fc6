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
            throw new NotImplementedException();
        }

        public static string GetDomainNameByCountry(int userID)
        {
            throw new NotImplementedException();
        }

        public static string GetDomainNameByCountryVertical(string vertical, string country)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT Domain_Name FROM T_Verticals WHERE Vertical_Name=@vertical AND Country=@country", new { vertical, country }));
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
            if (type == "CUSTOMMODULE")
                DataAccess.ExecuteNonQuery("UPDATE T_CustomModuleItems SET Short_Url=@shortenUrl WHERE Custom_ID=@insertedID", new { insertedID, shortenUrl });
            else if (type == "PublicCallAddOns")
                DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET Short_Url=@shortenUrl WHERE Custom_ID=@insertedID", new { insertedID, shortenUrl });
            else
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
        public static void AddProfileAccessTypes(string message, string messageType, int userId, int profileId, int createdUser)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetProfileAccessTypes(int profileId, string messagetype)
        {
            throw new NotImplementedException();
        }

        public static bool CheckUserProfileImage(int profileId, string imgName)
        {
            throw new NotImplementedException();
        }

        public static void InsertUserProfileImage(int profileId, int userId, int createdUser, string imgPath, string imgName, string imgDimension)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetUserProfileImages(int profileId, string searchImage)
        {
            throw new NotImplementedException();
        }

        public static void DeleteUserProfileImage(int imageId, int modifiedUser)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCallModuleProfileImages(int userModuleId, string searchImage)
        {
            throw new NotImplementedException();
        }

        public static bool CheckCallModuleProfileImage(int usermoduleId, string imgName)
        {
            throw new NotImplementedException();
        }

        public static void InsertCallModuleProfileImage(int usermoduleId, int profileId, int userId, int createdUser,
            string imgPath, string imgName, string imgDimension)
        {
            throw new NotImplementedException();
        }

        public static void DeleteCallModuleProfileImage(int imageId, int modifiedUser)
        {
            throw new NotImplementedException();
        }

        public static void AddCallModuleDefaultImages(int userModuleID, int profileId, int userID, int cUserID, string pModuleType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSystemImages(string ModuleName, string DomainName)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Call-module defaults and custom modules
        public static DataTable GetCallModuleDefaultitems(string domainName, string pModuleType)
        {
            return DataAccess.GetDataTable("SELECT DefaultItem_ID, CallTitle, ImagePath, MobileNumber, EmailSubject, EmailDescription, SMSSubject, SMSDescription, Description, PreviewHtml, Order_No"
                + " FROM T_CallModuleDefaultItems WHERE Domain_Name=@domainName AND Module_Type=@pModuleType ORDER BY Order_No", new { domainName, pModuleType });
        }

        public static int InsertUpdatePublicCallIndexData(int CustomID, int ProfileID, int UserID, string Title, string ImageUrls,
            string MobileNumber, bool IsAutoEmail, string Email_Description, string Email_GroupIDs, bool IsAutoTextMessage,
            string SMS_Description, string SMS_GroupIDs, bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive, int CreatedUser,
            int ModifyUser, int UserModuleID, bool IsDeleted, bool IsPublish, bool IsPublic, string Email_Subject, string SMS_Subject, string Description,
            string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsAnonymous, bool IsUploadImage)
        {
            return AddOnDAL.InsertUpdatePublicCallIndexData(CustomID, ProfileID, UserID, Title, ImageUrls, MobileNumber, IsAutoEmail, Email_Description, Email_GroupIDs, IsAutoTextMessage,
                SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation, IsActive, CreatedUser, ModifyUser, UserModuleID, IsDeleted, IsPublish, IsPublic, Email_Subject, SMS_Subject,
                Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage, IsAnonymous, IsUploadImage, 0, 0);
        }

        public static int InsertUserCustomModules(int ProfileID, int UserID, int createdUser, int module,
            string appIcon, string tabName, bool isActive, DateTime createdDate, DateTime modifyDate, DateTime expiredDate,
            string pButtonType, string purchaseType, string manageUrl, bool isHasChilds, string pAccessType, int pOrderDetailsID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_UserCustomModules (Profile_ID, User_ID, Created_User, Module_ID, App_Icon, TabName, IsActive, Created_Date, Modify_Date, Expired_Date,"
                + " ButtonType, Purchase_Type, Manage_Url, IsHasChilds, Access_Type, OrderDetails_ID) VALUES (@ProfileID, @UserID, @createdUser, @module, @appIcon, @tabName, @isActive, @createdDate, @modifyDate,"
                + " @expiredDate, @pButtonType, @purchaseType, @manageUrl, @isHasChilds, @pAccessType, @pOrderDetailsID); SELECT LAST_INSERT_ID();",
                new { ProfileID, UserID, createdUser, module, appIcon, tabName, isActive, createdDate, modifyDate, expiredDate, pButtonType, purchaseType, manageUrl, isHasChilds, pAccessType, pOrderDetailsID }));
        }

        public static DataTable GetAllAppMessagesCountForDashboard(int pUserID, int pProfileID)
        {
            return DataAccess.GetDataTable("SELECT m.UserModule_ID, m.TabName, m.ButtonType, COUNT(*) AS Total_Count, SUM(a.IsRead=0) AS Unread_Count FROM T_AppMessages a"
                + " JOIN T_UserCustomModules m ON m.UserModule_ID=a.UserModule_ID WHERE m.User_ID=@pUserID AND m.Profile_ID=@pProfileID"
                + " GROUP BY m.UserModule_ID, m.TabName, m.ButtonType ORDER BY m.Order_No, m.UserModule_ID", new { pUserID, pProfileID });
        }

        public static void UpdatePrivateQRConnectCreditsReduceUsage(int ProfileID, int usageReduceQuantity)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET PrivateQRConnect_UsedCredits=PrivateQRConnect_UsedCredits+@usageReduceQuantity WHERE Profile_ID=@ProfileID", new { ProfileID, usageReduceQuantity });
        }
        #endregion

        #region Other
        public static void Insert_OTP_Logs(string content, int profileID, int userID, string otpCode, string toMobileNumber, string deviceID, string status, string methodName)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_OTPLogs (Content, Profile_ID, User_ID, OTP_Code, Mobile_Number, Device_ID, Status, Method_Name)"
                + " VALUES (@content, @profileID, @userID, @otpCode, @toMobileNumber, @deviceID, @status, @methodName)",
                new { content, profileID, userID, otpCode, toMobileNumber, deviceID, status, methodName });
        }
        #endregion
    }
}
