using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class AddOnDAL
    {
        #region Add-on items
        public static DataTable GetAddOnById(int customModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllManageAddOns(int Filter, string Category, int userID, int customModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCustomModuleByID(int customID)
        {
            throw new NotImplementedException();
        }

        public static void DeleteCustomModule(int customID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateCustomModulePublish(bool flag, int UserID, int MUserID, int customID, DateTime? PublishDate, bool IsPublished)
        {
            throw new NotImplementedException();
        }

        public static int UpdateOrder(int customID, int OrderNo, int ID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPublishedItemsByID(int userID, int customModuleID)
        {
            throw new NotImplementedException();
        }

        public static DataTable CheckAvailability(int UserID, string BulletinName, string Type, int customModuleID)
        {
            throw new NotImplementedException();
        }

        public static int CopyItem(int customID, string BulletinTitle, int UserID, int cUserID)
        {
            throw new NotImplementedException();
        }

        public static int AddUpdateItem(int profileID, int userID, int cUserID, int customID, int customModuleId, int moduleID, string bulletinTitle, string bulletinHtml,
            string bulletinXml, bool isArchive, bool isCall, bool isPhotoCapture, bool isContactUs, DateTime? expiryDate, bool isPublished, DateTime? publishDate,
            int? publishedBy, string categoryName, string printerHtml, string customXML, string listDescription)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Item campaigns
        public static int CheckforItemSchedule(int UserID, int customModuleID)
        {
            throw new NotImplementedException();
        }

        public static string GetItemMaxScheduleingDate(int UserID, int customModuleID)
        {
            throw new NotImplementedException();
        }

        public static int CheckItemSendingCountforSendingDate(int UserID, DateTime EventSendingDate, int customModuleID)
        {
            throw new NotImplementedException();
        }

        public static int InsertItemScheduleDetails(int customID, int SenderProfileID, int SenderUserID, string SchduleEventSubject, string ReceiverEmailID,
            DateTime SendingDate, DateTime ScheduleDate, int SentFlag, bool IsToday, string GroupID, bool ContactusChecked, string ShareBulletin,
            int ID, int verticalID, bool storeLinksChecked)
        {
            throw new NotImplementedException();
        }

        public static int UnsubscribeItemForSchMasterHisIDandUserID(int customID, int UserID, string UserEmail)
        {
            throw new NotImplementedException();
        }

        public static void CancelItemCampaign(int customID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetScheduledDetailsByCustomID(int customID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCampaignItemDetailsByDates(int customID)
        {
            throw new NotImplementedException();
        }

        public static int GetItemCountforDayforUserDateAndCustomID(int UserID, DateTime SendingDate, int BulletinID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSendItemsByProfileID(int profileID, int customerModuleID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetOptOutCountForItems(int customId)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetItemsCount(int customID, int flag, int ProfileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetItemDetailsBySchID(int schID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region App buttons and forms
        public static DataTable GetUserCustomModules(int userID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetUserCustomModuleById(int userModuleID)
        {
            throw new NotImplementedException();
        }

        public static void UpdateCustomModuleIcon(int userModuleID, bool isVisible, string tabName, string appIcon, bool onlyVisible, int cUserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetActiveForms(int userModuleID, int? customID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetRemainingForms(int userModuleID, string domainName, int userID)
        {
            throw new NotImplementedException();
        }

        public static void InsertPurchasedForms(int formID, int userModuleID, int moduleID, int createdUser, bool isActive)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetManageAddOns(int userID, int? userModuleID)
        {
            throw new NotImplementedException();
        }

        public static int UpdateAppButtnOrder(int userModuleID, int OrderNo, int cuserID)
        {
            throw new NotImplementedException();
        }

        public static void InsertDefaultAppButtons(int profileID, int userID, string domainName, int cuserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetInitialAddOns(string domainName, string buttonType, int userID)
        {
            throw new NotImplementedException();
        }

        public static void InsertInitialAddOns(int defaultButtonID, int moduleID, int userID, int profileID, int cuserID)
        {
            throw new NotImplementedException();
        }

        public static void AddAdditionalTab(string domainName, int profileID, string buttonType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAppVerionDetailsByUMID(int pUserID, int pProfileID, int pUMID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Private call index
        public static DataTable GetAllManageCallIndexAddOns(int pUserID, int pCustomModuleId)
        {
            throw new NotImplementedException();
        }

        public static int ChangeCallAddOnVisiblity(int customId, int modifiedUser)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetGroupsData(int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static int InsertUpdateCallIndexData(int CustomID, int ProfileID, int UserID,
            string Title, string ImageUrls, string MobileNumber, bool IsAutoEmail,
            string Email_Description, string Email_GroupIDs, bool IsAutoPushNotification,
            string PushNotification_Description, string PushNotification_GroupIDs,
            bool IsAutoTextMessage, string SMS_Description, string SMS_GroupIDs,
            bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive,
            int CreatedUser, int ModifyUser, int UserModuleID, bool IsDeleted,
            bool IsPublish, bool IsPublic, string Email_Subject,
            string PushNotification_Subject, string SMS_Subject, string Description, string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsUploadImage)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCallIndexDetailsByID(int pCustomID)
        {
            throw new NotImplementedException();
        }

        public static void DeleteCallIndexItem(int pCustomID, int UserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetGroupNamesForSendInvitation(int pUserModuleID, int pUserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllContactsForSendInvitation(int pUserModuleID, int pUserID, string pGroupID, string pValue)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetCallIndexGroups(int userModuleId)
        {
            throw new NotImplementedException();
        }

        public static int AddGroup(int GroupID, string GroupName, string GroupDescription, bool IsActive,
            bool IsDeleted, int UserModuleID, int ProfileID, int CreatedUser, int UserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetActiveContacts(int UserModuleID, string GroupIDs)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllContacts(int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static void DeleteGroups(string groupIds)
        {
            throw new NotImplementedException();
        }

        public static int InsertUpdateContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, string Position, string Organization, bool IsAllowedToSendIvitation, bool IsEmail_SMS_Unsubscribe)
        {
            throw new NotImplementedException();
        }

        public static int InsertImportContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, int groupId, string Title, string Organization)
        {
            throw new NotImplementedException();
        }

        public static int AssignGroupContactID(int assignID, int GroupID, int contactID)
        {
            throw new NotImplementedException();
        }

        public static int DeleteContacts(string contactIds)
        {
            throw new NotImplementedException();
        }

        public static int CheckAssignGroupToContact(int contactID, int GroupID)
        {
            throw new NotImplementedException();
        }

        public static DataTable SearchEmailID(string searchText, int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static string GetCallContactGroups(int contactId)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetGroupByID(int GroupID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetContactByID(int ContactID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetCallIndexByID(int CustomID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetGroupContactsByID(int CustomID)
        {
            throw new NotImplementedException();
        }

        public static int CheckEmailExists(string EmailID, int UserModuleID, int pContactID, string MobileNumber)
        {
            throw new NotImplementedException();
        }

        public static void UpdateCallAddonOrder(int customID, int OrderNo, int ID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllCallIndexAddOnsByOrder(int userModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetPrivateCallAddOnsButtons(int userID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCallModuleDefaultitems(string domainName, string pModuleType)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetCallIndexActiveGroups(int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static int CheckCallIndexAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCallIndexContactsbyUserModuleID(int UserModuleID, string SearchText)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Public call index
        public static int InsertUpdatePublicCallIndexData(int CustomID, int ProfileID, int UserID,
            string Title, string ImageUrls, string MobileNumber, bool IsAutoEmail,
            string Email_Description, string Email_GroupIDs,
            bool IsAutoTextMessage, string SMS_Description, string SMS_GroupIDs,
            bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive,
            int CreatedUser, int ModifyUser, int UserModuleID, bool IsDeleted,
            bool IsPublish, bool IsPublic, string Email_Subject,
            string SMS_Subject, string Description, string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsAnonymous, bool IsUploadImage, int AppUserAnonymousType, int CategoryID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetPublicCallIndexByID(int CustomID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetPublicGroupsData(int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static int CheckEmailExistsForPublicCall(string EmailID, int UserModuleID, int pContactID, string PhoneNumber)
        {
            throw new NotImplementedException();
        }

        public static string GetCallContactGroupsForPublicCallIndex(int contactId)
        {
            throw new NotImplementedException();
        }

        public static int InsertUpdatePublicCallContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, string Position, string Organization, bool IsAllowedToSendIvitation, bool IsEmail_SMS_Unsubscribe)
        {
            throw new NotImplementedException();
        }

        public static int AssignPublicCallIndexGroupContactID(int assignID, int GroupID, int contactID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetPublicCallIndexGroups(int userModuleId)
        {
            throw new NotImplementedException();
        }

        public static int AddGroupForPublicCallIndex(int GroupID, string GroupName, string GroupDescription, bool IsActive,
            bool IsDeleted, int UserModuleID, int ProfileID, int CreatedUser, int UserID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetActiveContactsForPublicCall(int UserModuleID, string GroupIDs)
        {
            throw new NotImplementedException();
        }

        public static void DeleteGroupsForPublicCallIndex(string groupIds)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetPublicCallIndexGroupByID(int GroupID)
        {
            throw new NotImplementedException();
        }

        public static DataSet GetPublicCallIndexContactByID(int ContactID)
        {
            throw new NotImplementedException();
        }

        public static int DeletePublicCallIndexContacts(string contactIds)
        {
            throw new NotImplementedException();
        }

        public static DataTable SearchPublicCallContactEmail(string searchText, int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static int InsertImportContactsForPublicCall(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, int groupId, string Title, string Organization)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPublicCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllManagePublicCallIndexAddOns(int pUserID, int pCustomModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAllPublicCallIndexAddOnsByOrder(int userModuleId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPublicCallIndexDetailsByID(int pCustomID)
        {
            throw new NotImplementedException();
        }

        public static int ChangePublicCallAddOnVisiblity(int customId, int modifiedUser)
        {
            throw new NotImplementedException();
        }

        public static void DeletePublicCallIndexItem(int pCustomID, int UserID)
        {
            throw new NotImplementedException();
        }

        public static void UpdatePublicCallAddonOrder(int customID, int OrderNo, int ID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetPublicCallGroupContactsByID(int CustomID)
        {
            throw new NotImplementedException();
        }

        public static void InsertDefaultContact(int customid, int userid)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetSmartConnectContactsbyUserModuleID(int UserModuleID, string SearchText)
        {
            throw new NotImplementedException();
        }

        public static int CheckPublicAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
