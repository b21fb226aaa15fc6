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
        private const string ItemColumns = "UserModule_ID, Profile_ID, User_ID, Title, Image_Urls, Mobile_Number, IsAutoEmail, Email_Subject, Email_Description, Email_GroupIDs, IsAutoPushNotification,"
            + " PushNotification_Subject, PushNotification_Description, PushNotification_GroupIDs, IsAutoTextMessage, SMS_Subject, SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation,"
            + " IsActive, IsDeleted, IsPublish, IsPublic, Description, Preview_Html, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage, IsUploadImage, IsAnonymous, AppUserAnonymousType, Category_ID";
        private const string ItemValues = "@UserModuleID, @ProfileID, @UserID, @Title, @ImageUrls, @MobileNumber, @IsAutoEmail, @Email_Subject, @Email_Description, @Email_GroupIDs, @IsAutoPushNotification,"
            + " @PushNotification_Subject, @PushNotification_Description, @PushNotification_GroupIDs, @IsAutoTextMessage, @SMS_Subject, @SMS_Description, @SMS_GroupIDs, @IsGPSInformation, @IsAllPhoneInformation,"
            + " @IsActive, @IsDeleted, @IsPublish, @IsPublic, @Description, @PreviewHtml, @IsVisible, @IsInitiatesPhoneCall, @IsPredefinedMessage, @IsUploadImage, @IsAnonymous, @AppUserAnonymousType, @CategoryID";
        private const string ItemSelect = "SELECT i.* FROM T_CallIndexItems i WHERE i.IsDeleted=0";
        private const string GroupSelect = "SELECT g.ContactGroup_ID, g.GroupName, g.Group_Description, g.IsActive, g.UserModule_ID, g.Profile_ID, g.User_ID, g.Created_Date,"
            + " (SELECT COUNT(*) FROM T_ContactGroupAssignments a JOIN T_Contacts c ON c.Contact_ID=a.Contact_ID WHERE a.ContactGroup_ID=g.ContactGroup_ID AND c.IsDeleted=0) AS Contacts_Count"
            + " FROM T_ContactGroups g WHERE g.IsDeleted=0";
        private const string ContactColumns = "FirstName, LastName, Email, Company_Name, Address, City, State, Zipcode, Landline, Mobile_Number, Fax_Number, IsActive, IsDeleted, UserModule_ID, Profile_ID, User_ID,"
            + " Position, Organization, IsAllowedToSendInvitation, IsEmail_SMS_Unsubscribe";
        private const string ContactValues = "@FirstName, @LastName, @EmailID, @CompanyName, @Address, @City, @State, @Zipcode, @Landline, @MobileNumber, @FaxNumber, @IsActive, @IsDeleted, @UserModuleID, @ProfileID, @UserID,"
            + " @Position, @Organization, @IsAllowedToSendIvitation, @IsEmail_SMS_Unsubscribe";
        private const string ContactSelect = "SELECT c.Contact_ID, c.FirstName, c.LastName, c.Email, c.Company_Name, c.Address, c.City, c.State, c.Zipcode, c.Landline, c.Mobile_Number, c.Fax_Number,"
            + " c.Position, c.Organization, c.IsAllowedToSendInvitation, c.IsEmail_SMS_Unsubscribe, c.IsActive, c.UserModule_ID, c.Profile_ID, c.User_ID, c.Created_Date FROM T_Contacts c WHERE c.IsDeleted=0";
        private const string InGroups = " EXISTS (SELECT 1 FROM T_ContactGroupAssignments a WHERE a.Contact_ID=c.Contact_ID AND FIND_IN_SET(a.ContactGroup_ID, REPLACE({0}, ' ', '')))";
        private const string Matches = " CONCAT_WS(' ', c.FirstName, c.LastName, c.Email, c.Mobile_Number) LIKE CONCAT('%', IFNULL({0}, ''), '%')";

        private static string SetList(string columns, string values)
        {
            return string.Join(", ", System.Linq.Enumerable.Zip(columns.Split(','), values.Split(','), (c, v) => c.Trim() + "=" + v.Trim()));
        }

        private static int SaveCallItem(int CustomID, object values)
        {
            if (CustomID == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CallIndexItems (" + ItemColumns + ", Order_No, Created_User) SELECT " + ItemValues
                    + ", IFNULL(MAX(Order_No), 0) + 1, @CreatedUser FROM T_CallIndexItems WHERE UserModule_ID=@UserModuleID; SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET " + SetList(ItemColumns, ItemValues) + ", Modify_User=@ModifyUser, Modified_Date=NOW() WHERE Custom_ID=@CustomID", values);
            return CustomID;
        }

        private static int SaveContact(int contactID, int groupId, object values)
        {
            if (contactID == 0)
            {
                contactID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Contacts (" + ContactColumns + ", Created_User) VALUES (" + ContactValues + ", @CreatedUser); SELECT LAST_INSERT_ID();", values));
            }
            else
            {
                DataAccess.ExecuteNonQuery("UPDATE T_Contacts SET " + SetList(ContactColumns, ContactValues) + ", Modified_Date=NOW() WHERE Contact_ID=@contactID", values);
            }
            if (groupId > 0)
            {
                AssignGroupContactID(0, groupId, contactID);
            }
            return contactID;
        }

        private static DataTable GetCallButtons(int profileID, int? userModuleId, string buttonType)
        {
            return DataAccess.GetDataTable(ItemSelect + " AND i.Profile_ID=@profileID AND (@userModuleId IS NULL OR i.UserModule_ID=@userModuleId) AND i.IsVisible=1"
                + " AND i.UserModule_ID IN (SELECT UserModule_ID FROM T_UserCustomModules WHERE ButtonType=@buttonType)"
                + " ORDER BY i.UserModule_ID, i.Order_No", new { profileID, userModuleId, buttonType });
        }

        public static DataTable GetAllManageCallIndexAddOns(int pUserID, int pCustomModuleId)
        {
            return DataAccess.GetDataTable(ItemSelect + " AND i.User_ID=@pUserID AND i.UserModule_ID=@pCustomModuleId ORDER BY i.Order_No", new { pUserID, pCustomModuleId });
        }

        public static int ChangeCallAddOnVisiblity(int customId, int modifiedUser)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET IsVisible=NOT IsVisible, Modify_User=@modifiedUser, Modified_Date=NOW() WHERE Custom_ID=@customId", new { customId, modifiedUser });
        }

        public static DataSet GetGroupsData(int UserModuleID)
        {
            return GetCallIndexGroups(UserModuleID);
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
            return SaveCallItem(CustomID, new
            {
                CustomID, ProfileID, UserID, Title, ImageUrls, MobileNumber, IsAutoEmail, Email_Description, Email_GroupIDs, IsAutoPushNotification, PushNotification_Description,
                PushNotification_GroupIDs, IsAutoTextMessage, SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation, IsActive, CreatedUser, ModifyUser, UserModuleID,
                IsDeleted, IsPublish, IsPublic, Email_Subject, PushNotification_Subject, SMS_Subject, Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage,
                IsUploadImage, IsAnonymous = false, AppUserAnonymousType = 0, CategoryID = 0
            });
        }

        public static DataTable GetCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            return GetCallButtons(pProfileID, userModuleId, "PrivateCallAddOns");
        }

        public static DataTable GetCallIndexDetailsByID(int pCustomID)
        {
            return GetCallIndexByID(pCustomID).Tables[0];
        }

        public static void DeleteCallIndexItem(int pCustomID, int UserID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET IsDeleted=1, Modify_User=@UserID, Modified_Date=NOW() WHERE Custom_ID=@pCustomID", new { pCustomID, UserID });
        }

        public static DataTable GetGroupNamesForSendInvitation(int pUserModuleID, int pUserID)
        {
            return DataAccess.GetDataTable(GroupSelect + " AND g.UserModule_ID=@pUserModuleID AND g.User_ID=@pUserID AND g.IsActive=1 ORDER BY g.GroupName", new { pUserModuleID, pUserID });
        }

        public static DataTable GetAllContactsForSendInvitation(int pUserModuleID, int pUserID, string pGroupID, string pValue)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@pUserModuleID AND c.User_ID=@pUserID AND c.IsActive=1 AND c.IsEmail_SMS_Unsubscribe=0"
                + " AND (IFNULL(@pGroupID, '') IN ('', '0') OR" + string.Format(InGroups, "@pGroupID") + ") AND" + string.Format(Matches, "@pValue") + " ORDER BY c.FirstName, c.LastName",
                new { pUserModuleID, pUserID, pGroupID, pValue });
        }

        public static DataSet GetCallIndexGroups(int userModuleId)
        {
            return DataAccess.GetDataSet(GroupSelect + " AND g.UserModule_ID=@userModuleId ORDER BY g.GroupName", new { userModuleId });
        }

        public static int AddGroup(int GroupID, string GroupName, string GroupDescription, bool IsActive,
            bool IsDeleted, int UserModuleID, int ProfileID, int CreatedUser, int UserID)
        {
            var values = new { GroupID, GroupName, GroupDescription, IsActive, IsDeleted, UserModuleID, ProfileID, CreatedUser, UserID };
            if (GroupID == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ContactGroups (User_ID, GroupName, Group_Description, IsActive, IsDeleted, UserModule_ID, Profile_ID, Created_User)"
                    + " VALUES (@UserID, @GroupName, @GroupDescription, @IsActive, @IsDeleted, @UserModuleID, @ProfileID, @CreatedUser); SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_ContactGroups SET GroupName=@GroupName, Group_Description=@GroupDescription, IsActive=@IsActive, IsDeleted=@IsDeleted WHERE ContactGroup_ID=@GroupID", values);
            return GroupID;
        }

        public static DataTable GetActiveContacts(int UserModuleID, string GroupIDs)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID AND c.IsActive=1 AND (IFNULL(@GroupIDs, '')='' OR" + string.Format(InGroups, "@GroupIDs") + ")"
                + " ORDER BY c.FirstName, c.LastName", new { UserModuleID, GroupIDs });
        }

        public static DataTable GetAllContacts(int UserModuleID)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID ORDER BY c.FirstName, c.LastName", new { UserModuleID });
        }

        public static void DeleteGroups(string groupIds)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_ContactGroups SET IsDeleted=1 WHERE FIND_IN_SET(ContactGroup_ID, REPLACE(@groupIds, ' ', ''));"
                + " DELETE FROM T_ContactGroupAssignments WHERE FIND_IN_SET(ContactGroup_ID, REPLACE(@groupIds, ' ', ''))", new { groupIds });
        }

        public static int InsertUpdateContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, string Position, string Organization, bool IsAllowedToSendIvitation, bool IsEmail_SMS_Unsubscribe)
        {
            return SaveContact(contactID, 0, new
            {
                contactID, FirstName, LastName, EmailID, CompanyName, Address, City, State, Zipcode, Landline, MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                ProfileID, UserID, CreatedUser, Position, Organization, IsAllowedToSendIvitation, IsEmail_SMS_Unsubscribe
            });
        }

        public static int InsertImportContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, int groupId, string Title, string Organization)
        {
            return SaveContact(contactID, groupId, new
            {
                contactID, FirstName, LastName, EmailID, CompanyName, Address, City, State, Zipcode, Landline, MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                ProfileID, UserID, CreatedUser, Position = Title, Organization, IsAllowedToSendIvitation = false, IsEmail_SMS_Unsubscribe = false
            });
        }

        public static int AssignGroupContactID(int assignID, int GroupID, int contactID)
        {
            if (assignID == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ContactGroupAssignments (ContactGroup_ID, Contact_ID) VALUES (@GroupID, @contactID); SELECT LAST_INSERT_ID();", new { GroupID, contactID }));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_ContactGroupAssignments SET ContactGroup_ID=@GroupID, Contact_ID=@contactID WHERE Assign_ID=@assignID", new { assignID, GroupID, contactID });
            return assignID;
        }

        public static int DeleteContacts(string contactIds)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("DELETE FROM T_ContactGroupAssignments WHERE FIND_IN_SET(Contact_ID, REPLACE(@contactIds, ' ', ''));"
                + " UPDATE T_Contacts SET IsDeleted=1 WHERE FIND_IN_SET(Contact_ID, REPLACE(@contactIds, ' ', '')) AND IsDeleted=0; SELECT ROW_COUNT();", new { contactIds }));
        }

        public static int CheckAssignGroupToContact(int contactID, int GroupID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ContactGroupAssignments WHERE Contact_ID=@contactID AND ContactGroup_ID=@GroupID", new { contactID, GroupID }));
        }

        public static DataTable SearchEmailID(string searchText, int UserModuleID)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID AND c.Email LIKE CONCAT('%', @searchText, '%') ORDER BY c.Email", new { searchText, UserModuleID });
        }

        public static string GetCallContactGroups(int contactId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT GROUP_CONCAT(g.GroupName ORDER BY g.GroupName SEPARATOR ', ') FROM T_ContactGroupAssignments a"
                + " JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID WHERE a.Contact_ID=@contactId AND g.IsDeleted=0", new { contactId }));
        }

        public static DataSet GetGroupByID(int GroupID)
        {
            return DataAccess.GetDataSet(GroupSelect + " AND g.ContactGroup_ID=@GroupID", new { GroupID });
        }

        public static DataSet GetContactByID(int ContactID)
        {
            return DataAccess.GetDataSet(ContactSelect + " AND c.Contact_ID=@ContactID; SELECT g.ContactGroup_ID, g.GroupName FROM T_ContactGroupAssignments a"
                + " JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID WHERE a.Contact_ID=@ContactID AND g.IsDeleted=0 ORDER BY g.GroupName", new { ContactID });
        }

        public static DataSet GetCallIndexByID(int CustomID)
        {
            return DataAccess.GetDataSet(ItemSelect + " AND i.Custom_ID=@CustomID", new { CustomID });
        }

        public static DataTable GetGroupContactsByID(int CustomID)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.IsActive=1 AND EXISTS (SELECT 1 FROM T_ContactGroupAssignments a JOIN T_CallIndexItems i ON i.Custom_ID=@CustomID"
                + " WHERE a.Contact_ID=c.Contact_ID AND (FIND_IN_SET(a.ContactGroup_ID, REPLACE(i.Email_GroupIDs, ' ', '')) OR FIND_IN_SET(a.ContactGroup_ID, REPLACE(i.PushNotification_GroupIDs, ' ', ''))"
                + " OR FIND_IN_SET(a.ContactGroup_ID, REPLACE(i.SMS_GroupIDs, ' ', '')))) ORDER BY c.FirstName, c.LastName", new { CustomID });
        }

        public static int CheckEmailExists(string EmailID, int UserModuleID, int pContactID, string MobileNumber)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_Contacts WHERE UserModule_ID=@UserModuleID AND IsDeleted=0 AND Contact_ID<>@pContactID"
                + " AND ((IFNULL(@EmailID, '')<>'' AND Email=@EmailID) OR (IFNULL(@MobileNumber, '')<>'' AND Mobile_Number=@MobileNumber))", new { EmailID, UserModuleID, pContactID, MobileNumber }));
        }

        public static void UpdateCallAddonOrder(int customID, int OrderNo, int ID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET Order_No=@OrderNo, Modify_User=@ID, Modified_Date=NOW() WHERE Custom_ID=@customID", new { customID, OrderNo, ID });
        }

        public static DataTable GetAllCallIndexAddOnsByOrder(int userModuleId)
        {
            return DataAccess.GetDataTable(ItemSelect + " AND i.UserModule_ID=@userModuleId ORDER BY i.Order_No", new { userModuleId });
        }

        public static DataSet GetPrivateCallAddOnsButtons(int userID)
        {
            return DataAccess.GetDataSet("SELECT UserModule_ID, Profile_ID, User_ID, Module_ID, App_Icon, TabName, ButtonType, IsVisible, Order_No FROM T_UserCustomModules"
                + " WHERE User_ID=@userID AND ButtonType='PrivateCallAddOns' AND IsActive=1 ORDER BY Order_No", new { userID });
        }

        public static DataTable GetCallModuleDefaultitems(string domainName, string pModuleType)
        {
            return CommonDAL.GetCallModuleDefaultitems(domainName, pModuleType);
        }

        public static DataSet GetCallIndexActiveGroups(int UserModuleID)
        {
            return DataAccess.GetDataSet(GroupSelect + " AND g.UserModule_ID=@UserModuleID AND g.IsActive=1 ORDER BY g.GroupName", new { UserModuleID });
        }

        public static int CheckCallIndexAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ContactGroupAssignments a JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID"
                + " WHERE a.Contact_ID=@chkContactId AND a.ContactGroup_ID=@groupId AND g.UserModule_ID=@UserModuleID", new { chkContactId, groupId, UserModuleID }));
        }

        public static DataTable GetCallIndexContactsbyUserModuleID(int UserModuleID, string SearchText)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID AND" + string.Format(Matches, "@SearchText") + " ORDER BY c.FirstName, c.LastName", new { UserModuleID, SearchText });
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
            return SaveCallItem(CustomID, new
            {
                CustomID, ProfileID, UserID, Title, ImageUrls, MobileNumber, IsAutoEmail, Email_Description, Email_GroupIDs, IsAutoPushNotification = false, PushNotification_Description = "",
                PushNotification_GroupIDs = "", IsAutoTextMessage, SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation, IsActive, CreatedUser, ModifyUser, UserModuleID,
                IsDeleted, IsPublish, IsPublic, Email_Subject, PushNotification_Subject = "", SMS_Subject, Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage,
                IsUploadImage, IsAnonymous, AppUserAnonymousType, CategoryID
            });
        }

        public static DataSet GetPublicCallIndexByID(int CustomID)
        {
            return GetCallIndexByID(CustomID);
        }

        public static DataSet GetPublicGroupsData(int UserModuleID)
        {
            return GetCallIndexGroups(UserModuleID);
        }

        public static int CheckEmailExistsForPublicCall(string EmailID, int UserModuleID, int pContactID, string PhoneNumber)
        {
            return CheckEmailExists(EmailID, UserModuleID, pContactID, PhoneNumber);
        }

        public static string GetCallContactGroupsForPublicCallIndex(int contactId)
        {
            return GetCallContactGroups(contactId);
        }

        public static int InsertUpdatePublicCallContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, string Position, string Organization, bool IsAllowedToSendIvitation, bool IsEmail_SMS_Unsubscribe)
        {
            return InsertUpdateContacts(contactID, FirstName, LastName, EmailID, CompanyName, Address, City, State, Zipcode, Landline, MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                ProfileID, UserID, CreatedUser, Position, Organization, IsAllowedToSendIvitation, IsEmail_SMS_Unsubscribe);
        }

        public static int AssignPublicCallIndexGroupContactID(int assignID, int GroupID, int contactID)
        {
            return AssignGroupContactID(assignID, GroupID, contactID);
        }

        public static DataSet GetPublicCallIndexGroups(int userModuleId)
        {
            return GetCallIndexGroups(userModuleId);
        }

        public static int AddGroupForPublicCallIndex(int GroupID, string GroupName, string GroupDescription, bool IsActive,
            bool IsDeleted, int UserModuleID, int ProfileID, int CreatedUser, int UserID)
        {
            return AddGroup(GroupID, GroupName, GroupDescription, IsActive, IsDeleted, UserModuleID, ProfileID, CreatedUser, UserID);
        }

        public static DataTable GetActiveContactsForPublicCall(int UserModuleID, string GroupIDs)
        {
            return GetActiveContacts(UserModuleID, GroupIDs);
        }

        public static void DeleteGroupsForPublicCallIndex(string groupIds)
        {
            DeleteGroups(groupIds);
        }

        public static DataSet GetPublicCallIndexGroupByID(int GroupID)
        {
            return GetGroupByID(GroupID);
        }

        public static DataSet GetPublicCallIndexContactByID(int ContactID)
        {
            return GetContactByID(ContactID);
        }

        public static int DeletePublicCallIndexContacts(string contactIds)
        {
            return DeleteContacts(contactIds);
        }

        public static DataTable SearchPublicCallContactEmail(string searchText, int UserModuleID)
        {
            return SearchEmailID(searchText, UserModuleID);
        }

        public static int InsertImportContactsForPublicCall(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
            string Address, string City, string State, string Zipcode, string Landline,
            string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
            int ProfileID, int UserID, int CreatedUser, int groupId, string Title, string Organization)
        {
            return InsertImportContacts(contactID, FirstName, LastName, EmailID, CompanyName, Address, City, State, Zipcode, Landline, MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                ProfileID, UserID, CreatedUser, groupId, Title, Organization);
        }

        public static DataTable GetPublicCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            return GetCallButtons(pProfileID, userModuleId, "PublicCallAddOns");
        }

        public static DataTable GetAllManagePublicCallIndexAddOns(int pUserID, int pCustomModuleId)
        {
            return GetAllManageCallIndexAddOns(pUserID, pCustomModuleId);
        }

        public static DataTable GetAllPublicCallIndexAddOnsByOrder(int userModuleId)
        {
            return GetAllCallIndexAddOnsByOrder(userModuleId);
        }

        public static DataTable GetPublicCallIndexDetailsByID(int pCustomID)
        {
            return GetCallIndexDetailsByID(pCustomID);
        }

        public static int ChangePublicCallAddOnVisiblity(int customId, int modifiedUser)
        {
            return ChangeCallAddOnVisiblity(customId, modifiedUser);
        }

        public static void DeletePublicCallIndexItem(int pCustomID, int UserID)
        {
            DeleteCallIndexItem(pCustomID, UserID);
        }

        public static void UpdatePublicCallAddonOrder(int customID, int OrderNo, int ID)
        {
            UpdateCallAddonOrder(customID, OrderNo, ID);
        }

        public static DataTable GetPublicCallGroupContactsByID(int CustomID)
        {
            return GetGroupContactsByID(CustomID);
        }

        public static void InsertDefaultContact(int customid, int userid)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_Contacts (FirstName, LastName, Email, Mobile_Number, UserModule_ID, Profile_ID, User_ID, Created_User)"
                + " SELECT u.Firstname, u.Lastname, u.User_email, u.Mobile_Number, i.UserModule_ID, i.Profile_ID, i.User_ID, @userid FROM T_CallIndexItems i JOIN T_Users u ON u.User_ID=@userid"
                + " WHERE i.Custom_ID=@customid AND NOT EXISTS (SELECT 1 FROM T_Contacts c WHERE c.UserModule_ID=i.UserModule_ID AND c.Email=u.User_email AND c.IsDeleted=0)", new { customid, userid });
        }

        public static DataTable GetSmartConnectContactsbyUserModuleID(int UserModuleID, string SearchText)
        {
            return GetCallIndexContactsbyUserModuleID(UserModuleID, SearchText);
        }

        public static int CheckPublicAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            return CheckCallIndexAssignGroupToContact(chkContactId, groupId, UserModuleID);
        }
        #endregion
    }
}
