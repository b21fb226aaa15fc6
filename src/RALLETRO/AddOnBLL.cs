#region Using Directives

using System;
using System.Data;
using System.Collections.Generic;
using WELMEVEXDAL;

#endregion

namespace RALLETRO
{
    #region AddOnBLL Class

    /// <summary>
    /// AddOnBLL class is used to implement the AddOn Bussiness Layer
    /// </summary>
    public class AddOnBLL
    {
        /// <summary>
        /// Shared helper for config lookups, short URL creation and thumbnail generation. Only
        /// CopyItem, AddUpdateItem and the two call index save methods use it; every other method
        /// goes straight to AddOnDAL.
        /// </summary>
        private CommonBLL objCommon = new CommonBLL();

        #region "GetAddOnById"

        /// <summary>
        /// this function is used to Get the Details of an AddOn
        /// </summary>
        /// <param name="customModuleId">customModuleId of type int which represents the Primary key of an AddOns</param>
        /// <returns>Returns the AddON Details</returns>
        public DataTable GetAddOnById(int customModuleId)
        {
            // The id goes to AddOnDAL unchanged. No check is made here, so an unknown id yields
            // whatever the data layer returns.
            return AddOnDAL.GetAddOnById(customModuleId);
        }

        #endregion

        #region "GetAllManageAddOns"

        /// <summary>
        /// this function is used to Get the List of added AddOns for a user
        /// </summary>
        /// <returns>returns the List of added AddOns for a user</returns>
        public DataTable GetAllManageAddOns(int Filter, string Category, int userID, int customModuleId)
        {
            // All four filters are forwarded as given; Category may be null and is not normalised
            // here.
            return AddOnDAL.GetAllManageAddOns(Filter, Category, userID, customModuleId);
        }

        #endregion

        #region "GetCustomModuleByID"

        /// <summary>
        /// Get all details of custom bulletins by param customID
        /// </summary>
        /// <param name="customID">Represents the uniq id that is assigned to every item contributed by the user. Params type is int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetCustomModuleByID(int customID)
        {
            return AddOnDAL.GetCustomModuleByID(customID);
        }
        #endregion

        #region "DeleteCustomModule"

        /// <summary>
        /// This function is used to delete custom bulletin 
        /// </summary>
        /// <param name="customID">Represents the uniq id that is assigned to every item contributed by the user. Params type is int</param>
        public void DeleteCustomModule(int customID)
        {
            AddOnDAL.DeleteCustomModule(customID);
        }
        #endregion
                
        #region UpdateCustomModulePublish
        /// <summary>
        /// Update flag is true for publishing the item else false
        /// </summary>
        /// <param name="flag">Represents a boolean value.If flag is true the item is publish else not publish</param>
        /// <param name="UserID">Represents the uniq id of a user</param>
        /// <param name="MUserID">Represents the modified user id.Params type is of int</param>
        /// <param name="customID">Represents the uniq id that is assigned to every item contributed by the user.Params type is int</param>
        /// <param name="PublishDate">Represent the date at which item is published</param>
        /// <param name="IsPublished">Represent true or false value</param>
        public void UpdateCustomModulePublish(bool flag, int UserID, int MUserID, int customID, DateTime? PublishDate, bool IsPublished)
        {
            // flag and IsPublished are separate arguments and both are forwarded. A null
            // PublishDate reaches the data layer as null.
            AddOnDAL.UpdateCustomModulePublish(flag, UserID, MUserID, customID, PublishDate, IsPublished);
        }
        #endregion

        #region UpdateOrder
        /// <summary>
        /// Update order number of item which user want to display in addon page
        /// </summary>
        /// <param name="customID">Represents the uniq id that is assigned to every item contributed by the user.Params type is int</param>
        /// <param name="OrderNo">Represents the order number to display an item in addon.Params type is int</param>
        /// <param name="ID">Represents the uniq id.Params type is int</param>
        /// <returns>Returns an integer</returns>
        public int UpdateOrder(int customID, int OrderNo, int ID)
        {
            // Arguments are forwarded in the same order, and the data layer's result is returned
            // as is.
            return AddOnDAL.UpdateOrder(customID, OrderNo, ID);
        }
        #endregion

        #region "GetPublishedItemsByID"
        /// <summary>
        /// Get item by its id
        /// </summary>
        /// <param name="customModuleID">Represents the uniq id that is assigned to every item contributed by the user.Params type is int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetPublishedItemsByID(int userID,int customModuleID)
        {
            return AddOnDAL.GetPublishedItemsByID(userID, customModuleID);
        }
        #endregion

        #region "Item Scheduling"

        #region CheckAvailability
        /// <summary>
        /// Check availability of item for schedule send to contacts
        /// </summary>
        /// <param name="UserID">Represent the uniq id of a user.Params type is int</param>
        /// <param name="BulletinName">Represent an enewsletter name. Params type is string</param>
        /// <param name="Type">Represent an enewsletter type</param>
        /// <param name="customModuleID">Represents the uniq id of an enewsletter.Params type is int</param>
        /// <returns>Returns datatable</returns>
        public DataTable CheckAvailability(int UserID, string BulletinName, string Type, int customModuleID)
        {
            // BulletinName and Type are passed through without trimming or null handling.
            return AddOnDAL.CheckAvailability(UserID, BulletinName, Type, customModuleID);
        }
        #endregion


        #region CopyItem
        /// <summary>
        /// This function is used to create a copy of an existing item
        /// </summary>
        /// <param name="customID">This is an uniq id.RepresentS customid for an item.Params type is of int</param>
        /// <param name="BulletinTitle">This is a bulletin title.Represents bulletin title for an item.Params type is of string</param>
        /// <param name="UserID">This is an uniq id. Represents userid for that user, who create the item.params type is of int</param>
        /// <param name="pProfileID">This is an uniq id. Represents profileid for a domain.params type is of int</param>
        /// <param name="cUserID">This is an uniq id. Represents customerUserid for an application admin user, who login into the system.params type is of int</param>
        /// <returns>Returns an integer</returns>
        public int CopyItem(int customID, string BulletinTitle, int UserID, int pProfileID, int cUserID)
        {
            // The copy is created first so that its new id exists before any URL or thumbnail is
            // derived from it. After this call the method uses only the new id, never the source
            // customID.
            int _customModuleId = AddOnDAL.CopyItem(customID, BulletinTitle, UserID, cUserID);
            // RootPath is looked up per profile, so copies made under different profiles get
            // different base URLs.
            string _rootPath = objCommon.GetConfigSettings(System.Convert.ToString(pProfileID), "Paths", "RootPath");

            // The id is encrypted, then every "=" and every "+" in the cipher text is swapped for
            // a fixed token, because "+" decodes to a space and "=" separates name and value in a
            // query string. A cipher text ending in "==" therefore carries the first token twice.
            // The full link is shortened before it is stored.
            string _urlonline = objCommon.longurlToshorturl(_rootPath + "/OnlineItem.aspx?CMID=" + EncryptDecrypt.DESEncrypt(System.Convert.ToString(_customModuleId)).Replace("=", "irhmalli").Replace("+", "irhPASS"));
            // Stored under the "CUSTOMMODULE" kind. The public call save uses "PublicCallAddOns",
            // so the kind string must match the record type.
            CommonDAL.UpdateShortenURl(_customModuleId, _urlonline, "CUSTOMMODULE");

            //create thumbnail
            DataTable dtbl = GetCustomModuleByID(_customModuleId);
            // Reloading the copy yields its saved Bulletin_HTML. If no row comes back, the
            // thumbnail and image steps are skipped, but the short URL is already stored and the
            // new id is still returned.
            if (dtbl.Rows.Count > 0)
            {
                // Only Rows[0] is read; any further rows are ignored.
                objCommon.GenarateThumbnailForApp(_customModuleId, pProfileID, "CustomModules", dtbl.Rows[0]["Bulletin_HTML"].ToString());

                //Create Image For InBuiltData           
                InBuiltDataBLL _InbuiltData = new InBuiltDataBLL();
                // Server.MapPath depends on HttpContext.Current, so this step works only inside a
                // web request; outside one, the property is null and the call throws. Files go
                // under Upload\CustomModules\ below the site root, joined with backslashes.
                _InbuiltData.CreateImage(System.Web.HttpContext.Current.Server.MapPath("~") + "\\Upload\\CustomModules\\", pProfileID, UserID, _customModuleId, dtbl.Rows[0]["Bulletin_HTML"].ToString());
            }
            // Returns the copy's id, not the customID that was copied.
            return _customModuleId;
        }
        #endregion


        #region CheckforItemSchedule
        /// <summary>
        ///Function is used to check whether an enewsletter is scheduled to send or not
        /// </summary>
        /// <param name="UserID">Represent the uniq id of a user.Params type is int</param>
        /// <param name="customModuleID">Represents uniq id of an enewsletter.Params type is int</param>
        /// <returns>Returns an integer</returns>
        public int CheckforItemSchedule(int UserID, int customModuleID)
        {
            // The integer comes from the data layer unchanged; its meaning is set there.
            return AddOnDAL.CheckforItemSchedule(UserID, customModuleID);
        }
        #endregion CheckforSchedule
       
        #region GetItemMaxScheduleingDate
        /// <summary>
        ///Function is used to get maximum schedule date for an enewsletter 
        /// </summary>
        /// <param name="UserID">Represent the uniq id of a user.Params type is int</param>
        /// <param name="customModuleID">Represents uniq id of an enewsletter.Params type is int</param>
        /// <returns>Returns an string</returns>
        public string GetItemMaxScheduleingDate(int UserID, int customModuleID)
        {
            // Returned as a string, not a DateTime, so callers must parse it themselves.
            return AddOnDAL.GetItemMaxScheduleingDate(UserID, customModuleID);
        }
        #endregion
        
        #region CheckItemSendingCountforSendingDate

        /// <summary>
        /// Get count of enewsletter sending for scheduled date
        /// </summary>
        /// <param name="UserID">Represent the uniq id of a user.Params type is int </param>
        /// <param name="EventSendingDate">IRepresent the datetime on which enewsletter is scheduled to send
        /// </param>
        /// <param name="customModuleID">Represents the uniq id of an enewsletter.Params type is int</param>
        /// <returns>Returns an integer</returns>
        public int CheckItemSendingCountforSendingDate(int UserID, DateTime EventSendingDate, int customModuleID)
        {
            // EventSendingDate is forwarded with its time part intact.
            return AddOnDAL.CheckItemSendingCountforSendingDate(UserID, EventSendingDate, customModuleID);
        }

        #endregion 

        #region InsertItemScheduleDetails()
        /// <summary>
        /// Insert schedule details of an enewsletter
        /// </summary>
        /// <param name="customModuleID">Represents an enewsletter id.Params type is a int</param>
        /// <param name="SenderProfileID">Represents profileid for a domain.Params type is a int</param>
        /// <param name="SenderUserID">Represents a uniq id for user.Params type is a int</param>
        /// <param name="SchduleEventSubject">Represents subject of an enewsletter.Params type is string</param>
        /// <param name="ReceiverEmailID">Represents contact emailid to whom enewsletter to send
        /// </param>
        /// <param name="SendingDate">Represents sending date of an enewsletter
        /// </param>
        /// <param name="ScheduleDate">Represents scheduling date of an enewsletter </param>
        /// <param name="SentFlag">Represents flag which represent whether item is sent or not</param>
        /// <param name="IsToday">Represents whether enewsletter is schedule to send is today or future date</param>
        /// <param name="GroupID">Represents a valid integer array of group from which contact belongs</param>
        /// <param name="ContactusChecked">Represents whether to include the contact information within enewsletter</param>
        /// <returns></returns>
        public int InsertItemScheduleDetails(int customID, int SenderProfileID,
                       int SenderUserID, string SchduleEventSubject,
                       string ReceiverEmailID, DateTime SendingDate,
                       DateTime ScheduleDate, int SentFlag, bool IsToday,
                       string GroupID, bool ContactusChecked, string ShareBulletin, int ID, Int32 verticalID, bool storeLinksChecked)
        {
            // Fifteen arguments are passed by position, several of them adjacent strings, ints or
            // bools. A swapped pair would compile and write to the wrong columns, so the order
            // must match AddOnDAL.InsertItemScheduleDetails exactly.
            return AddOnDAL.InsertItemScheduleDetails(customID, SenderProfileID,
                   SenderUserID, SchduleEventSubject, ReceiverEmailID,
                   SendingDate, ScheduleDate, SentFlag, IsToday, GroupID, ContactusChecked, ShareBulletin, ID, verticalID, storeLinksChecked);
        }
               
        #endregion
        #endregion

        #region UnsubscribeItemForSchMasterHisIDandUserID

        /// <summary>
        /// Set contact unsubscribe flag as true after clicking unsubscribe link in the email
        /// </summary>
        /// <param name="customID">Represents an enewsletter id.Params type is a int</param>
        /// <param name="UserID">Represents a uniq id for user associated with contact.Params type is a int</param>
        /// <param name="UserEmail">Represents a contact email id</param>
        public int UnsubscribeItemForSchMasterHisIDandUserID(int customID,int UserID, string UserEmail)
        {
            // UserEmail is forwarded without trimming or case folding.
            return AddOnDAL.UnsubscribeItemForSchMasterHisIDandUserID(customID, UserID, UserEmail);
        }
        #endregion

        #region CancelItemCampaign
        /// <summary>
        /// Cancel an enewsletter schedule
        /// </summary>
        /// <param name="customID">Represents an enewsletter id.Params type is a int</param>
        public void CancelItemCampaign(int customID)
        {
            // No return value, so callers cannot tell from this method whether a schedule existed.
            AddOnDAL.CancelItemCampaign(customID);
        }
        #endregion

        #region GetScheduledDetailsByCustomID
        /// <summary>
        /// Get schedule details of an enewsletter
        /// </summary>
        /// <param name="customID">Represents an enewsletter id.Params type is a int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetScheduledDetailsByCustomID(int customID)
        {
            return AddOnDAL.GetScheduledDetailsByCustomID(customID);
        }
        #endregion
       
        #region GetCampaignItemDetailsByDates
        /// <summary>
        /// Get campaign sent details for an enewsletter
        /// </summary>
        /// <param name="customID">Represents an enewsletter id.Params type is a int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetCampaignItemDetailsByDates(int customID)
        {
            return AddOnDAL.GetCampaignItemDetailsByDates(customID);
        }

        #endregion

        #region GetItemCountforDayforUserDateAndCustomID

        /// <summary>
        /// Get count of how many enewsletter sent for the date by user and customid
        /// </summary>
        /// <param name="UserID">Represents a uniq id for user.Params type is a int</param>
        /// <param name="SendingDate">Represents this campaign sending date</param>
        /// <param name="CustomID">Represents an enewsletter id.Params type is a int</param>
        /// <returns></returns>
        public int GetItemCountforDayforUserDateAndCustomID(int UserID, DateTime SendingDate, int BulletinID)
        {
            return AddOnDAL.GetItemCountforDayforUserDateAndCustomID(UserID, SendingDate, BulletinID);
        }

        #endregion

        #region GetSendItemsByProfileID

        /// <summary>
        /// Get sending email of enewsletter by profileid
        /// </summary>
        /// <param name="profileID">Represents a uniq id assoicated with a domain.Params type is a int</param>
        /// <param name="customerModuleID">Represents an uniq custom id associated with an enewsletter</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetSendItemsByProfileID(int profileID, int customerModuleID)
        {
            return AddOnDAL.GetSendItemsByProfileID(profileID, customerModuleID);
        }
        #endregion
                        
        #region GetOptOutCountForItems
        /// <summary>
        /// Get opt out count that how many contact opt out after read the enewsletter
        /// </summary>
        /// <param name="customId">Represents a uniq id associated with an enewsletter</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetOptOutCountForItems(int customId)
        {
            return AddOnDAL.GetOptOutCountForItems(customId);
        }
        #endregion

        #region "GetItemsCount"
        /// <summary>
        /// Get count of how many items sent user
        /// </summary>
        /// <param name="customID">Represents an enewsletter id.params type is a int</param>
        /// <param name="flag">Flag is an integer value</param> 
        /// <param name="ProfileID">ProfileID is uniq id assocated with a domain.Params type is a int</param> 
        /// <returns></returns>
        public DataSet GetItemsCounts(int customID, int flag,int ProfileID)
        {
            // The public name GetItemsCounts wraps the data layer method GetItemsCount; the two
            // differ by one letter.
            return AddOnDAL.GetItemsCount(customID, flag, ProfileID);
        }
        #endregion


        #region GetItemDetailsBySchID
        /// <summary>
        /// Get schedule details
        /// </summary>
        /// <param name="schID">Represents an enewsletter id.Params type is a int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetItemDetailsBySchID(int schID)
        {
            return AddOnDAL.GetItemDetailsBySchID(schID);
        }
        #endregion
                
        /// <summary>
        /// Saves a custom module item. customID 0 is treated as a create: only then is a short URL
        /// built. Thumbnail generation runs on every call.
        /// </summary>
        public int AddUpdateItem(int profileID, int userID,int cUserID, int customID, int customModuleId, int moduleID, string bulletinTitle, string bulletinHtml,
                                  string bulletinXml, bool isArchive, bool isCall, bool isPhotoCapture, bool isContactUs, DateTime? expiryDate, bool isPublished, DateTime? publishDate, int? publishedBy, string categoryName, string printerHtml = "", string customXML = "", string listDescription = "")
        {
            // Default values apply only when the argument is omitted; an explicit null still
            // arrives here, so it is replaced before the save.
            if (customXML == null)
                customXML = "";
            // Replace large URL with SHort URL
            bulletinHtml = objCommon.ReplaceShortURltoHtmlString(bulletinHtml);
            // bulletinHtml has already been rewritten above, so both the stored HTML and the
            // thumbnail below use the rewritten text. The rewrite must stay ahead of this call.
            int _customModuleId = AddOnDAL.AddUpdateItem(profileID, userID,cUserID, customID, customModuleId, moduleID, bulletinTitle, bulletinHtml, bulletinXml, isArchive, isCall, isPhotoCapture, isContactUs, expiryDate, isPublished, publishDate, publishedBy, categoryName, printerHtml, customXML, listDescription);
            // Only a customID of 0 enters this block. Updates do not touch the stored short URL in
            // this method.
            if (customID == 0)
            {
                string _rootPath = objCommon.GetConfigSettings(System.Convert.ToString(profileID), "Paths", "RootPath");

                // Same encoding as in CopyItem, keyed on the id returned by the data layer rather
                // than on customID.
                string _urlonline = objCommon.longurlToshorturl(_rootPath + "/OnlineItem.aspx?CMID=" + EncryptDecrypt.DESEncrypt(System.Convert.ToString(_customModuleId)).Replace("=", "irhmalli").Replace("+", "irhPASS"));
                CommonDAL.UpdateShortenURl(_customModuleId, _urlonline, "CUSTOMMODULE");
            }
            // Runs for creates and updates alike, using the rewritten HTML.
            objCommon.GenarateThumbnailForApp(_customModuleId, profileID, "CustomModules", bulletinHtml);
            // Callers creating with customID 0 get the new id from here.
            return _customModuleId;
        }

        #region GetUserCustomModules
        /// <summary>
        /// this function is used to Get the UserCustomModules
        /// </summary>
        /// <returns>Returns the GetUserCustomModules</returns>
        public DataTable GetUserCustomModules(int userID)
        {
            return AddOnDAL.GetUserCustomModules(userID);
        }
        #endregion


        public DataTable GetUserCustomModuleById(int userModuleID)
        {
            return AddOnDAL.GetUserCustomModuleById(userModuleID);
        }


        /// <summary>
        /// All six values are forwarded; isVisible and onlyVisible are distinct flags and must not
        /// be swapped.
        /// </summary>
        public void UpdateCustomModuleIcon(int userModuleID, bool isVisible, string tabName, string appIcon, bool onlyVisible, int cUserID)
        {
            AddOnDAL.UpdateCustomModuleIcon(userModuleID, isVisible, tabName, appIcon, onlyVisible, cUserID);
        }

        #region Form Builder

        /// <summary>
        /// customID is nullable and reaches the data layer as null rather than 0.
        /// </summary>
        public DataTable GetActiveForms(int userModuleID, int? customID)
        {
            return AddOnDAL.GetActiveForms(userModuleID, customID);
        }

        public DataTable GetRemainingForms(int userModuleID, string domainName, int userID)
        {
            return AddOnDAL.GetRemainingForms(userModuleID, domainName, userID);
        }
        public void InsertPurchasedForms(int formID, int userModuleID, int moduleID, int createdUser, bool isActive)
        {
            AddOnDAL.InsertPurchasedForms(formID, userModuleID, moduleID, createdUser, isActive);
        }
        #endregion
        #region Manage AddOns

        /// <summary>
        /// userModuleID is nullable and passed as is.
        /// </summary>
        public DataSet GetManageAddOns(int userID, int? userModuleID)
        {
            return AddOnDAL.GetManageAddOns(userID, userModuleID);
        }

        public int UpdateAppButtnOrder(int userModuleID, int OrderNo, int cuserID)
        {
            return AddOnDAL.UpdateAppButtnOrder(userModuleID, OrderNo, cuserID);
        }

        /// <summary>
        /// No return value; callers get no count of inserted buttons.
        /// </summary>
        public void InsertDefaultAppButtons(int profileID, int userID, string domainName, int cuserID)
        {
            AddOnDAL.InsertDefaultAppButtons(profileID, userID, domainName, cuserID);
        }

        public DataTable GetInitialAddOns(string domainName, string buttonType, int userID)
        {
            return AddOnDAL.GetInitialAddOns(domainName, buttonType, userID);
        }
        
        public void InsertInitialAddOns(int defaultButtonID, int moduleID, int userID, int profileID, int cuserID)
        {
            AddOnDAL.InsertInitialAddOns(defaultButtonID, moduleID, userID, profileID, cuserID);
        }

        public void AddAdditionalTab(string domainName, int profileID, string buttonType)
        {
            AddOnDAL.AddAdditionalTab(domainName, profileID, buttonType);
        }
        #endregion
        #region CORE BLL

        #region "GetAllManageCallIndexAddOns"
        /// <summary>
        /// this function is used to get all added call app addons
        /// </summary>
        /// <returns>returns the List of added call app addons</returns>
        public DataTable GetAllManageCallIndexAddOns(int pUserID,int pCustomModuleId)
        {
            return AddOnDAL.GetAllManageCallIndexAddOns(pUserID,pCustomModuleId);
        }

        #endregion

        #region ChangeCallAddOnVisiblity

        /// <summary>
        ///  To change visiblity
        /// </summary>
        /// <param name="customId"></param>
        /// <param name="modifiedUser"></param>
        public int ChangeCallAddOnVisiblity(int customId, int modifiedUser)
        {
            return AddOnDAL.ChangeCallAddOnVisiblity(customId, modifiedUser);
        }
        #endregion ChangeCallAddOnVisiblity

        #region "GetGroupsData"
        /// <summary>
        /// this function is used to Get the list of groups added by user in add on page
        /// </summary>
        /// <returns>Returns the GetGroupsData</returns>
        public DataSet GetGroupsData(int UserModuleID)
        {
            return AddOnDAL.GetGroupsData(UserModuleID);
        }
        #endregion

        #region "InsertUpdateCallIndexData"
        /// <summary>
        /// this function is used to create/update call index content
        /// </summary>
        /// <returns>Returns the bool</returns>
        public int InsertUpdateCallIndexData(int CustomID, int ProfileID, int UserID,
           string Title, string ImageUrls, string MobileNumber, bool IsAutoEmail,
           string Email_Description, string Email_GroupIDs, bool IsAutoPushNotification,
            string PushNotification_Description, string PushNotification_GroupIDs,
            bool IsAutoTextMessage, string SMS_Description, string SMS_GroupIDs,
            bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive,
            int CreatedUser, int ModifyUser, int UserModuleID, bool IsDeleted,
            bool IsPublish, bool IsPublic, string Email_Subject,
            string PushNotification_Subject, string SMS_Subject, string Description, string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsUploadImage)
        {

            // Thirty-three arguments are passed by position, many of them adjacent strings and
            // bools. A swap compiles silently, so the order must match
            // AddOnDAL.InsertUpdateCallIndexData.
            int result = AddOnDAL.InsertUpdateCallIndexData(CustomID, ProfileID, UserID,
               Title, ImageUrls, MobileNumber, IsAutoEmail,
               Email_Description, Email_GroupIDs, IsAutoPushNotification,
                PushNotification_Description, PushNotification_GroupIDs,
                IsAutoTextMessage, SMS_Description, SMS_GroupIDs,
                IsGPSInformation, IsAllPhoneInformation, IsActive,
                CreatedUser, ModifyUser, UserModuleID, IsDeleted,
                IsPublish, IsPublic, Email_Subject,
                PushNotification_Subject, SMS_Subject, Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage,IsUploadImage);
            // For private call items the thumbnail source is ImageUrls, not PreviewHtml, and the
            // folder is "PrivateCallModules". It runs whatever value result holds. Unlike the
            // public save, this method builds no short URL.
            objCommon.GenarateThumbnailForApp(result, ProfileID, "PrivateCallModules", ImageUrls);
            return result;
        }

        #endregion

        #region "GetCallIndex_Buttons"
        /// <summary>
        /// this function is used to Get the details of call ipage buttons
        /// </summary>
        /// <returns>Returns the Details of call ipage buttons</returns>
        public DataTable GetCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            // userModuleId null is forwarded unchanged.
            return AddOnDAL.GetCallIndex_Buttons(pProfileID, userModuleId);
            
        }
        #endregion GetCallIndex_Buttons

        public DataTable GetCallIndexDetailsByID(int pCustomID)
        {
            return AddOnDAL.GetCallIndexDetailsByID(pCustomID);
        }

        public void DeleteCallIndexItem(int pCustomID, int UserID)
        {
            AddOnDAL.DeleteCallIndexItem(pCustomID, UserID);
        }

        #region "GetGroupNamesForSendInvitation"
        /// <summary>
        /// this function is used to get the group names used in Send invitation page
        /// </summary>
        /// <returns>Returns the GetGroupNamesForSendInvitation</returns>
        public DataTable GetGroupNamesForSendInvitation(int pUserModuleID, int pUserID)
        {
            return AddOnDAL.GetGroupNamesForSendInvitation(pUserModuleID, pUserID);
        }
        #endregion GetGroupNamesForSendInvitation

        #region "GetAllContactsForSendInvitation"
        /// <summary>
        /// this function is used to get the contacts used in Send invitation page
        /// </summary>
        /// <returns>Returns the GetAllContactsForSendInvitation</returns> 
        public DataTable GetAllContactsForSendInvitation(int pUserModuleID, int pUserID, string pGroupID, string pValue)
        {
            return AddOnDAL.GetAllContactsForSendInvitation(pUserModuleID, pUserID, pGroupID, pValue);
        }
        #endregion GetAllContactsForSendInvitation
        #endregion CORE BLL

        #region "GetCallIndexGroups"
        /// <summary>
        /// this function is used to Get the List of added Groups
        /// </summary>
        /// <returns>returns the List of added Groups</returns>
        public DataSet GetCallIndexGroups(int userModuleId)
        {
            return AddOnDAL.GetCallIndexGroups(userModuleId);
        }

        #endregion
        #region "AddGroup"
        /// <summary>
        /// this function is used to Add a Group
        /// </summary>
        /// <returns>returns the Result</returns>
        public int AddGroup(int GroupID, string GroupName, string GroupDescription, bool IsActive,
       bool IsDeleted, int UserModuleID, int ProfileID, int CreatedUser, int UserID)
        {
            // GroupID and UserModuleID are both ints in this list, so order matters.
            return AddOnDAL.AddGroup(GroupID, GroupName, GroupDescription, IsActive,
       IsDeleted, UserModuleID, ProfileID, CreatedUser, UserID);
        }
        #endregion

        #region "GetActiveContacts"
        /// <summary>
        /// this function is used to Get the List of active contacts
        /// </summary>
        /// <returns>returns the List of active contacts</returns>
        public DataTable GetActiveContacts(int UserModuleID, string GroupIDs)
        {
            return AddOnDAL.GetActiveContacts(UserModuleID, GroupIDs);
        }
        #endregion

        #region "GetAllContacts"
        /// <summary>
        /// this function is used to Get the List of all contacts
        /// </summary>
        /// <returns>returns the List of all contacts</returns>
        public DataTable GetAllContacts(int UserModuleID)
        {
            return AddOnDAL.GetAllContacts(UserModuleID);
        }
        #endregion

        /// <summary>
        /// The id list is one string forwarded untouched; it is not parsed or validated here.
        /// </summary>
        public void DeleteGroups(string groupIds)
        {
            AddOnDAL.DeleteGroups(groupIds);
        }
        public int InsertUpdateContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
                                    string Address, string City, string State, string Zipcode, string Landline,
                                     string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
                                    int ProfileID, int UserID, int CreatedUser, string Position, string Organization, bool IsAllowedToSendIvitation, bool IsEmail_SMS_Unsubscribe)
        {
            // Twenty-two arguments, mostly adjacent strings, are passed by position, so field
            // order must match the data layer.
            return AddOnDAL.InsertUpdateContacts(contactID, FirstName, LastName, EmailID, CompanyName,
                                    Address, City, State, Zipcode, Landline,
                                    MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                                    ProfileID, UserID, CreatedUser, Position, Organization, IsAllowedToSendIvitation, IsEmail_SMS_Unsubscribe);
        }
        public int InsertImportContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
                                    string Address, string City, string State, string Zipcode, string Landline,
                                     string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
                                    int ProfileID, int UserID, int CreatedUser, int groupId, string Title, string Organization)
        {
            // Same positional rule as InsertUpdateContacts. This variant also takes groupId and
            // Title, and has no invitation or unsubscribe flags.
            return AddOnDAL.InsertImportContacts(contactID, FirstName, LastName, EmailID, CompanyName,
                                    Address, City, State, Zipcode, Landline,
                                    MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                                    ProfileID, UserID, CreatedUser, groupId, Title, Organization);
        }
        public int AssignGroupContactID(int assignID, int GroupID, int contactID)
        {
            // assignID, GroupID and contactID are all ints, so their order is the only thing that
            // keeps them apart.
            return AddOnDAL.AssignGroupContactID(assignID, GroupID, contactID);
        }
        /// <summary>
        /// The id list is forwarded as one string; the returned int comes straight from the data
        /// layer.
        /// </summary>
        public int DeleteContacts(string contactIds)
        {
            return AddOnDAL.DeleteContacts(contactIds);
        }
        public int CheckAssignGroupToContact(int contactID, int GroupID)
        {
            return AddOnDAL.CheckAssignGroupToContact(contactID, GroupID);
        }
        #region "SearchEmailID"
        /// <summary>
        /// this function is used to Search contacts by emailid
        /// </summary>
        /// <returns>returns the List of contacts</returns>
        public DataTable SearchEmailID(string searchText, int UserModuleID)
        {
            return AddOnDAL.SearchEmailID(searchText, UserModuleID);
        }

        #endregion

        #region "GetCallContactGroups"
        /// <summary>
        /// this function is used to Get the List of contact groups
        /// </summary>
        /// <returns>returns the List of groups</returns>
        public string GetCallContactGroups(int contactId)
        {
            return AddOnDAL.GetCallContactGroups(contactId);
        }
        #endregion

        #region "GetGroupByID"
        /// <summary>
        /// Get Group by the groupId
        /// </summary>
        /// <returns>List of Groups</returns>
        public DataSet GetGroupByID(int GroupID)
        {
            return AddOnDAL.GetGroupByID(GroupID);
        }
        #endregion GetGroupByID

        #region "GetContactByID"
        /// <summary>
        /// Get Contact by the contactId
        /// </summary>

        /// <returns>List of Groups</returns>

        public DataSet GetContactByID(int ContactID)
        {
            return AddOnDAL.GetContactByID(ContactID);
        }
        #endregion GetContactByID

        #region "GetCallIndexByID"
        /// <summary>
        /// Get Call Index by the CustomID
        /// </summary>
        /// <returns>List of Groups</returns>
        public DataSet GetCallIndexByID(int CustomID)
        {
            return AddOnDAL.GetCallIndexByID(CustomID);
        }
        #endregion GetCallIndexByID

        #region "GetGroupContactsByID"
        /// <summary>
        /// Get DataTable by the CustomID
        /// </summary>
        /// <returns>List of Groups</returns>
        public DataTable GetGroupContactsByID(int CustomID)
        {
            return AddOnDAL.GetGroupContactsByID(CustomID);
        }
        #endregion GetGroupContactsByID

        #region "CheckEmailExists"
        /// <summary>
        /// this function is used to CheckEmailExists
        /// </summary>
        /// <returns>returns the result</returns>
        public int CheckEmailExists(string EmailID, int UserModuleID, int pContactID, string MobileNumber)
        {
            // Both EmailID and MobileNumber are forwarded; pContactID lets the data layer tell an
            // edited contact apart from others.
            return AddOnDAL.CheckEmailExists(EmailID, UserModuleID, pContactID, MobileNumber);
        }
        #endregion

        #region "UpdateCallAddonOrder"
        /// <summary>
        /// Update function will update OrderNo with the user provided order number
        /// </summary>
        /// <param name="customID"></param>
        /// <param name="OrderNo"></param>
        public void UpdateCallAddonOrder(int customID, int OrderNo, int ID)
        {
            AddOnDAL.UpdateCallAddonOrder(customID, OrderNo, ID);
        }
        #endregion

        /// <summary>
        /// this function is used to Get the List of added Groups in order
        /// </summary>
        /// <returns>returns the List of list</returns>
        public DataTable GetAllCallIndexAddOnsByorder(int userModuleId)
        {
            return AddOnDAL.GetAllCallIndexAddOnsByOrder(userModuleId);
        }
        public DataSet GetPrivateCallAddOnsButtons(int userID)
        {
            return AddOnDAL.GetPrivateCallAddOnsButtons(userID);
        } 
        /// <summary>
        /// this function is used to Get the List of call module default items
        /// </summary>
        /// <returns>returns the List of list</returns>

        public DataTable GetCallModuleDefaultitems(string domainName, string pModuleType)
        {
          // domainName and pModuleType are strings side by side; keep their order.
          return AddOnDAL.GetCallModuleDefaultitems(domainName,pModuleType);
        }
        public DataSet GetCallIndexActiveGroups(int UserModuleID)
        {
            return AddOnDAL.GetCallIndexActiveGroups(UserModuleID);
        }
        #region CORE
        #region "InsertUpdatePublicCallIndexData"
        /// <summary>
        /// this function is used to create/update public call index content
        /// </summary>
        /// <returns>Returns the bool</returns>
        public int InsertUpdatePublicCallIndexData(int CustomID, int ProfileID, int UserID,
           string Title, string ImageUrls, string MobileNumber, bool IsAutoEmail,
           string Email_Description, string Email_GroupIDs,
            bool IsAutoTextMessage, string SMS_Description, string SMS_GroupIDs,
            bool IsGPSInformation, bool IsAllPhoneInformation, bool IsActive,
            int CreatedUser, int ModifyUser, int UserModuleID, bool IsDeleted,
            bool IsPublish, bool IsPublic, string Email_Subject,
            string SMS_Subject, string Description, string PreviewHtml, bool IsVisible, bool IsInitiatesPhoneCall, bool IsPredefinedMessage, bool IsAnonymous, bool IsUploadImage, int AppUserAnonymousType, int CategoryID)
        {

            // Same positional rule as the private save. This list has no push notification fields
            // but adds IsAnonymous, AppUserAnonymousType and CategoryID.
            int result = AddOnDAL.InsertUpdatePublicCallIndexData(CustomID, ProfileID, UserID,
               Title, ImageUrls, MobileNumber, IsAutoEmail,
               Email_Description, Email_GroupIDs,
                IsAutoTextMessage, SMS_Description, SMS_GroupIDs,
                IsGPSInformation, IsAllPhoneInformation, IsActive,
                CreatedUser, ModifyUser, UserModuleID, IsDeleted,
                IsPublish, IsPublic, Email_Subject,
                SMS_Subject, Description, PreviewHtml, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage, IsAnonymous, IsUploadImage, AppUserAnonymousType, CategoryID);
            // Uses the public call thumbnail routine and the "PublicCallModules" folder. It runs
            // before the result check, so it sees every returned value.
            objCommon.GenarateThumbnailForPublicCallApp(result, ProfileID, "PublicCallModules", ImageUrls);

            //create short url
            if (result > 0)
            {
                // Only a positive result gets a short URL; zero or negative results return without
                // one.
                string _rootPath = objCommon.GetConfigSettings(System.Convert.ToString(ProfileID), "Paths", "RootPath");
                
                // Links to OnlinePublicCallItem.aspx with a CID parameter, whereas custom modules
                // use CMID. The "=" and "+" swaps are the same, so both links are decoded the same
                // way.
                string _urlpubliccall = objCommon.longurlToshorturl(_rootPath + "/OnlinePublicCallItem.aspx?CID=" + EncryptDecrypt.DESEncrypt(System.Convert.ToString(result)).Replace("=", "irhmalli").Replace("+", "irhPASS"));
                // Stored under the "PublicCallAddOns" kind, separate from "CUSTOMMODULE".
                CommonDAL.UpdateShortenURl(result, _urlpubliccall, "PublicCallAddOns");
            }
            // result is returned whatever its sign, including when no short URL was made.
            return result;
        }

        #endregion
        #region "GetPublicCallIndexByID"
        /// <summary>
        /// Get Call Index by the CustomID
        /// </summary>
        /// <returns>List of Groups</returns>
        public DataSet GetPublicCallIndexByID(int CustomID)
        {
            return AddOnDAL.GetPublicCallIndexByID(CustomID);
        }
        #endregion GetPublicCallIndexByID

        #region "GetGroupsData"
        /// <summary>
        /// this function is used to Get the list of groups added by user in add on page
        /// </summary>
        /// <returns>Returns the GetGroupsData</returns>
        public DataSet GetPublicGroupsData(int UserModuleID)
        {
            return AddOnDAL.GetPublicGroupsData(UserModuleID);
        }
        #endregion


        #region "CheckEmailExists"
        /// <summary>
        /// this function is used to CheckEmailExists
        /// </summary>
        /// <returns>returns the result</returns>
        public int CheckEmailExistsForPublicCall(string EmailID, int UserModuleID, int pContactID, string PhoneNumber)
        {
            return AddOnDAL.CheckEmailExistsForPublicCall(EmailID, UserModuleID, pContactID, PhoneNumber);
        }
        #endregion
        #region "GetCallContactGroups"
        /// <summary>
        /// this function is used to Get the List of contact groups
        /// </summary>
        /// <returns>returns the List of groups</returns>
        public string GetCallContactGroupsForPublicCallIndex(int contactId)
        {
            return AddOnDAL.GetCallContactGroupsForPublicCallIndex(contactId);
        }
        #endregion

        public int InsertUpdatePublicCallContacts(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
                                   string Address, string City, string State, string Zipcode, string Landline,
                                    string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
                                   int ProfileID, int UserID, int CreatedUser, string Position, string Organization, bool IsAllowedToSendIvitation, bool IsEmail_SMS_Unsubscribe)
        {
            // Same parameter list as InsertUpdateContacts, but it goes to the public call tables.
            return AddOnDAL.InsertUpdatePublicCallContacts(contactID, FirstName, LastName, EmailID, CompanyName,
                                    Address, City, State, Zipcode, Landline,
                                    MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                                    ProfileID, UserID, CreatedUser, Position, Organization, IsAllowedToSendIvitation, IsEmail_SMS_Unsubscribe);
        }

        public int AssignPublicCallIndexGroupContactID(int assignID, int GroupID, int contactID)
        {
            return AddOnDAL.AssignPublicCallIndexGroupContactID(assignID, GroupID, contactID);
        }

        #region "GetCallIndexGroups"
        /// <summary>
        /// this function is used to Get the List of added Groups
        /// </summary>
        /// <returns>returns the List of Groups</returns>
        public DataSet GetPublicCallIndexGroups(int userModuleId)
        {
            return AddOnDAL.GetPublicCallIndexGroups(userModuleId);
        }

        #endregion
        #region "AddGroup"
        /// <summary>
        /// this function is used to Add a Group
        /// </summary>
        /// <returns>returns the Result</returns>
        public int AddGroupForPublicCallIndex(int GroupID, string GroupName, string GroupDescription, bool IsActive,
       bool IsDeleted, int UserModuleID, int ProfileID, int CreatedUser, int UserID)
        {
            return AddOnDAL.AddGroupForPublicCallIndex(GroupID, GroupName, GroupDescription, IsActive,
       IsDeleted, UserModuleID, ProfileID, CreatedUser, UserID);
        }
        #endregion

        #region "GetActiveContacts"
        /// <summary>
        /// this function is used to Get the List of active contacts
        /// </summary>
        /// <returns>returns the List of active contacts</returns>
        public DataTable GetActiveContactsForPublicCall(int UserModuleID, string GroupIDs)
        {
            return AddOnDAL.GetActiveContactsForPublicCall(UserModuleID, GroupIDs);
        }
        #endregion
        public void DeleteGroupsForPublicCallIndex(string groupIds)
        {
            AddOnDAL.DeleteGroupsForPublicCallIndex(groupIds);
        }
        #region "GetPublicCallIndexGroupByID"
        /// <summary>
        /// Get Public CallIndex Group  by the groupId
        /// </summary>
        /// <returns>List of Groups</returns>
        public DataSet GetPublicCallIndexGroupByID(int GroupID)
        {
            return AddOnDAL.GetPublicCallIndexGroupByID(GroupID);
        }
        #endregion GetPublicCallIndexGroupByID

        #region "GetPublicCallIndexContactByID"
        /// <summary>
        /// Get Cal Index Contact by the contactId
        /// </summary>
        /// <returns>List of Contact details</returns>
        public DataSet GetPublicCallIndexContactByID(int ContactID)
        {
            return AddOnDAL.GetPublicCallIndexContactByID(ContactID);
        }
        #endregion GetPublicCallIndexContactByID

        public int DeletePublicCallIndexContacts(string contactIds)
        {
            return AddOnDAL.DeletePublicCallIndexContacts(contactIds);
        }
        #region "SearchEmailID"
        /// <summary>
        /// this function is used to Search contacts by emailid
        /// </summary>
        /// <returns>returns the List of contacts</returns>
        public DataTable SearchPublicCallContactEmail(string searchText, int UserModuleID)
        {
            return AddOnDAL.SearchPublicCallContactEmail(searchText, UserModuleID);
        }

        #endregion
        public int InsertImportContactsForPublicCall(int contactID, string FirstName, string LastName, string EmailID, string CompanyName,
                                  string Address, string City, string State, string Zipcode, string Landline,
                                  string MobileNumber, string FaxNumber, bool IsActive, bool IsDeleted, int UserModuleID,
                                  int ProfileID, int UserID, int CreatedUser, int groupId, string Title, string Organization)
        {
            // Positional arguments as in InsertImportContacts, aimed at the public call contacts.
            return AddOnDAL.InsertImportContactsForPublicCall(contactID, FirstName, LastName, EmailID, CompanyName,
                                    Address, City, State, Zipcode, Landline,
                                    MobileNumber, FaxNumber, IsActive, IsDeleted, UserModuleID,
                                    ProfileID, UserID, CreatedUser, groupId, Title, Organization);
        }
        /// <summary>
        /// this function is used to Get the details of public call index page buttons
        /// </summary>
        /// <returns>Returns the Details of public call ipage buttons</returns>
        public DataTable GetPublicCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            // userModuleId null is forwarded as is.
            return AddOnDAL.GetPublicCallIndex_Buttons(pProfileID,userModuleId);            
        }


        #region "GetAllgetAllManagePublicCallIndexAddOnsByuserAndCustomerId"
        /// <summary>
        /// this function is used to get all added public call app addons
        /// </summary>
        /// <returns>returns the List of added public call app addons</returns>
        public DataTable GetAllManagePublicCallIndexAddOns(int pUserID, int pCustomModuleId)
        {
            return AddOnDAL.GetAllManagePublicCallIndexAddOns(pUserID, pCustomModuleId);
        }

        #endregion

        #region "GetAllCallIndexAddOnsByorder"
        /// <summary>
        /// this function is used to Get the List of Public module added Groups in order
        /// </summary>
        /// <returns>returns the List of list</returns>
        public DataTable GetAllPublicCallIndexAddOnsByorder(int userModuleId)
        {
             return AddOnDAL.GetAllPublicCallIndexAddOnsByOrder(userModuleId);
        }
        #endregion

        public DataTable GetPublicCallIndexDetailsByID(int pCustomID)
        {
            return AddOnDAL.GetPublicCallIndexDetailsByID(pCustomID);
        }

        #region ChangePublicCallAddOnVisiblity

        /// <summary>
        ///  To change visiblity
        /// </summary>
        /// <param name="customId"></param>
        /// <param name="modifiedUser"></param>
        public int ChangePublicCallAddOnVisiblity(int customId, int modifiedUser)
        {
            return AddOnDAL.ChangePublicCallAddOnVisiblity(customId, modifiedUser);
        }
        #endregion ChangePublicCallAddOnVisiblity



        public void DeletePublicCallIndexItem(int pCustomID, int UserID)
        {
            AddOnDAL.DeletePublicCallIndexItem(pCustomID, UserID);
        }

        #region "UpdatePublicCallAddonOrder"
        /// <summary>
        /// Update function will update OrderNo with the user provided order number
        /// </summary>
        /// <param name="customID"></param>
        /// <param name="OrderNo"></param>
        public void UpdatePublicCallAddonOrder(int customID, int OrderNo, int ID)
        {
            AddOnDAL.UpdatePublicCallAddonOrder(customID, OrderNo, ID);
        }
        #endregion

        #region "GetPublicCallGroupContactsByID"
        /// <summary>
        /// Get DataTable by the CustomID
        /// </summary>
        /// <returns>List of Groups</returns>
        public DataTable GetPublicCallGroupContactsByID(int CustomID)
        {
            return AddOnDAL.GetPublicCallGroupContactsByID(CustomID);
        }
        #endregion GetPublicCallGroupContactsByID
        #region GetDefaultContact
        /// <summary>
        ///Inserts Default contact
        /// </summary>
        /// <param name="customid"></param>
        ///<param name="userid"></param>
        public void InsertDefaultContact(int customid, int userid)
        {
            // No return value; the data layer decides what counts as the default contact.
            AddOnDAL.InsertDefaultContact(customid, userid);
        }
        #endregion
        #endregion CORE
        public DataTable GetAppVerionDetailsByUMID(int pUserID, int pProfileID, int pUMID)
        {            
          return AddOnDAL.GetAppVerionDetailsByUMID(pUserID, pProfileID, pUMID);
        }
        public DataTable GetSmartConnectContactsbyUserModuleID(int UserModuleID, string SearchText = "")
        {
            // Leaving out SearchText uses the declared default; an explicit null is forwarded as
            // null.
            return AddOnDAL.GetSmartConnectContactsbyUserModuleID(UserModuleID, SearchText);
        }
        #region "CheckPublicAssignGroupToContact"
        /// <summary>
        /// this function is used to Get the Contact Count in every group in teh module
        /// </summary>
        /// <returns>Returns the count of checkup</returns>
        public int CheckPublicAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            // chkContactId, groupId and UserModuleID are adjacent ints; their order must match the
            // data layer.
            return AddOnDAL.CheckPublicAssignGroupToContact(chkContactId, groupId, UserModuleID);
        }

        #endregion CheckPublicAssignGroupToContact

        #region "CheckCallIndexAssignGroupToContact"
        /// <summary>
        /// this function is used to Get the Contact Count in every group in teh module
        /// </summary>
        /// <returns>Returns the count of checkup</returns>
        public int CheckCallIndexAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            return AddOnDAL.CheckCallIndexAssignGroupToContact(chkContactId, groupId, UserModuleID);
        }
        #endregion CheckCallIndexAssignGroupToContact
        public DataTable GetCallIndexContactsbyUserModuleID(int UserModuleID, string SearchText = "")
        {
            // SearchText follows the same default and null rule as the SmartConnect lookup.
            return AddOnDAL.GetCallIndexContactsbyUserModuleID(UserModuleID, SearchText);
        }
    }



    #endregion
}
