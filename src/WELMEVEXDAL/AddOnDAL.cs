/*
 * Runs MySQL statements through DataAccess, with parameters given as an anonymous object whose
 * property names match the @names in the SQL. It covers add-on items in T_CustomModuleItems, email
 * campaigns tied to those items, app buttons copied from T_DefaultAppButtons along with
 * purchasable forms, and call-index items with their contact groups and contacts. Shared SQL
 * fragments are constants joined by concatenation, and the public call-index methods delegate to
 * the private ones, so both read and write the same tables. Save methods treat an ID of 0 as an
 * insert that returns LAST_INSERT_ID() and any other ID as an update; deletions mostly set
 * IsDeleted rather than removing rows.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class AddOnDAL
    {
        #region Add-on items
        /// <summary>
        /// Every item query starts here and appends a WHERE on alias i; the AS names hand the
        /// title, HTML and XML columns to callers as Bulletin_Title, Bulletin_HTML and
        /// Bulletin_XML.
        /// </summary>
        private const string ItemSelect = "SELECT i.Custom_ID, i.UserModule_ID, i.Module_ID, i.Profile_ID, i.User_ID, i.Created_User, i.Item_Title AS Bulletin_Title, i.Item_Html AS Bulletin_HTML, i.Item_Xml AS Bulletin_XML,"
            + " i.Printer_Html, i.Custom_Xml, i.List_Description, i.Category, i.IsArchive, i.IsCall, i.IsPhotoCapture, i.IsContactUs, i.Expiry_Date, i.IsPublished, i.Publish_Date, i.Published_By, i.Order_No,"
            + " i.Short_Url, i.Created_Date, i.Modified_Date FROM T_CustomModuleItems i";

        /// <summary>
        /// Reads T_UserCustomModules through GetUserCustomModuleById, so the row returned is an app
        /// button matched on UserModule_ID, not an item from T_CustomModuleItems.
        /// </summary>
        public static DataTable GetAddOnById(int customModuleId)
        {
            return GetUserCustomModuleById(customModuleId);
        }

        /// <summary>
        /// Filter works through MySQL's 1/0 comparison results: 3 gives archived items and any
        /// other value non-archived ones; then 1 keeps published items, 2 keeps unpublished ones,
        /// and other values keep both. For example, Filter=2 means IsArchive=0 and IsPublished=0. A
        /// null or empty Category skips the category test, and deleted items never appear.
        /// </summary>
        public static DataTable GetAllManageAddOns(int Filter, string Category, int userID, int customModuleId)
        {
            return DataAccess.GetDataTable(ItemSelect + " WHERE i.User_ID=@userID AND i.UserModule_ID=@customModuleId AND i.IsDeleted=0 AND i.IsArchive=(@Filter=3)"
                + " AND (@Filter NOT IN (1, 2) OR i.IsPublished=(@Filter=1)) AND (IFNULL(@Category, '')='' OR i.Category=@Category) ORDER BY i.Order_No, i.Custom_ID",
                new { Filter, Category, userID, customModuleId });
        }

        /// <summary>
        /// There is no IsDeleted test, so soft-deleted items are still found by ID.
        /// </summary>
        public static DataTable GetCustomModuleByID(int customID)
        {
            return DataAccess.GetDataTable(ItemSelect + " WHERE i.Custom_ID=@customID", new { customID });
        }

        /// <summary>
        /// Soft delete: the row stays and is hidden only from the queries that test IsDeleted=0.
        /// </summary>
        public static void DeleteCustomModule(int customID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_CustomModuleItems SET IsDeleted=1, Modified_Date=NOW() WHERE Custom_ID=@customID", new { customID });
        }

        /// <summary>
        /// IsPublished is always written; Publish_Date and Published_By change only when flag is
        /// true, and Published_By then takes MUserID. An item not owned by UserID is left
        /// untouched.
        /// </summary>
        public static void UpdateCustomModulePublish(bool flag, int UserID, int MUserID, int customID, DateTime? PublishDate, bool IsPublished)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_CustomModuleItems SET IsPublished=@IsPublished, Publish_Date=IF(@flag, @PublishDate, Publish_Date), Published_By=IF(@flag, @MUserID, Published_By),"
                + " Modified_User=@MUserID, Modified_Date=NOW() WHERE Custom_ID=@customID AND User_ID=@UserID", new { flag, UserID, MUserID, customID, PublishDate, IsPublished });
        }

        /// <summary>
        /// Returns whatever count ExecuteNonQuery reports; there is no owner check, so any item's
        /// position can be changed by ID.
        /// </summary>
        public static int UpdateOrder(int customID, int OrderNo, int ID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_CustomModuleItems SET Order_No=@OrderNo, Modified_User=@ID, Modified_Date=NOW() WHERE Custom_ID=@customID", new { customID, OrderNo, ID });
        }

        /// <summary>
        /// An item is live when it is published, neither archived nor deleted, has a Publish_Date
        /// that is empty or already reached, and has an Expiry_Date that is empty or still ahead.
        /// Live items come back in Order_No order, with Custom_ID breaking ties.
        /// </summary>
        public static DataTable GetPublishedItemsByID(int userID, int customModuleID)
        {
            return DataAccess.GetDataTable(ItemSelect + " WHERE i.User_ID=@userID AND i.UserModule_ID=@customModuleID AND i.IsDeleted=0 AND i.IsArchive=0 AND i.IsPublished=1"
                + " AND (i.Publish_Date IS NULL OR i.Publish_Date<=NOW()) AND (i.Expiry_Date IS NULL OR i.Expiry_Date>NOW()) ORDER BY i.Order_No, i.Custom_ID", new { userID, customModuleID });
        }

        /// <summary>
        /// Looks for a non-deleted item of the same user and module with this exact title. Type is
        /// compared to Category with null and empty treated as equal, and archived items count too;
        /// callers test the row count.
        /// </summary>
        public static DataTable CheckAvailability(int UserID, string BulletinName, string Type, int customModuleID)
        {
            return DataAccess.GetDataTable(ItemSelect + " WHERE i.User_ID=@UserID AND i.UserModule_ID=@customModuleID AND i.Item_Title=@BulletinName AND IFNULL(i.Category, '')=IFNULL(@Type, '') AND i.IsDeleted=0",
                new { UserID, BulletinName, Type, customModuleID });
        }

        /// <summary>
        /// INSERT ... SELECT copies the source item's content, category, flags and order into a new
        /// row under UserID and cUserID with the new title. IsArchive, IsPublished, Publish_Date
        /// and Published_By are not in the column list, so the copy takes the table's defaults for
        /// them.
        /// </summary>
        public static int CopyItem(int customID, string BulletinTitle, int UserID, int cUserID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CustomModuleItems (UserModule_ID, Module_ID, Profile_ID, User_ID, Created_User, Item_Title, Item_Html, Item_Xml, Printer_Html, Custom_Xml,"
                + " List_Description, Category, IsCall, IsPhotoCapture, IsContactUs, Expiry_Date, Order_No) SELECT UserModule_ID, Module_ID, Profile_ID, @UserID, @cUserID, @BulletinTitle, Item_Html, Item_Xml,"
                + " Printer_Html, Custom_Xml, List_Description, Category, IsCall, IsPhotoCapture, IsContactUs, Expiry_Date, Order_No FROM T_CustomModuleItems WHERE Custom_ID=@customID; SELECT LAST_INSERT_ID();",
                new { customID, BulletinTitle, UserID, cUserID }));
        }

        public static int AddUpdateItem(int profileID, int userID, int cUserID, int customID, int customModuleId, int moduleID, string bulletinTitle, string bulletinHtml,
            string bulletinXml, bool isArchive, bool isCall, bool isPhotoCapture, bool isContactUs, DateTime? expiryDate, bool isPublished, DateTime? publishDate,
            int? publishedBy, string categoryName, string printerHtml, string customXML, string listDescription)
        {
            var values = new
            {
                profileID, userID, cUserID, customID, customModuleId, moduleID, bulletinTitle, bulletinHtml, bulletinXml, isArchive, isCall, isPhotoCapture, isContactUs, expiryDate,
                isPublished, publishDate, publishedBy, categoryName, printerHtml, customXML, listDescription
            };
            // Zero marks a new item, and the insert returns its generated ID. Any other value
            // updates that row's content and publish fields, leaves its module, profile and owner
            // as they were, and returns the same ID.
            if (customID == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CustomModuleItems (UserModule_ID, Module_ID, Profile_ID, User_ID, Created_User, Item_Title, Item_Html, Item_Xml, Printer_Html, Custom_Xml,"
                    + " List_Description, Category, IsArchive, IsCall, IsPhotoCapture, IsContactUs, Expiry_Date, IsPublished, Publish_Date, Published_By) VALUES (@customModuleId, @moduleID, @profileID, @userID, @cUserID,"
                    + " @bulletinTitle, @bulletinHtml, @bulletinXml, @printerHtml, @customXML, @listDescription, @categoryName, @isArchive, @isCall, @isPhotoCapture, @isContactUs, @expiryDate, @isPublished, @publishDate,"
                    + " @publishedBy); SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_CustomModuleItems SET Item_Title=@bulletinTitle, Item_Html=@bulletinHtml, Item_Xml=@bulletinXml, Printer_Html=@printerHtml, Custom_Xml=@customXML,"
                + " List_Description=@listDescription, Category=@categoryName, IsArchive=@isArchive, IsCall=@isCall, IsPhotoCapture=@isPhotoCapture, IsContactUs=@isContactUs, Expiry_Date=@expiryDate,"
                + " IsPublished=@isPublished, Publish_Date=@publishDate, Published_By=@publishedBy, Modified_User=@cUserID, Modified_Date=NOW() WHERE Custom_ID=@customID", values);
            return customID;
        }
        #endregion

        #region Item campaigns
        /// <summary>
        /// Content_Type tag for item campaigns; InsertItemScheduleDetails writes it and
        /// LiveCampaigns filters on it, so the queries built on LiveCampaigns see exactly those
        /// rows.
        /// </summary>
        private const string ItemContentType = "CUSTOMMODULE";
        /// <summary>
        /// Inner join on Content_ID, so a campaign whose item row is missing drops out of every
        /// count and list built on it.
        /// </summary>
        private const string ItemCampaigns = " FROM T_ScheduledEmails s JOIN T_CustomModuleItems i ON i.Custom_ID=s.Content_ID";
        /// <summary>
        /// Adds one row per T_ScheduleHistory entry, so COUNT over this join counts recipients
        /// rather than campaigns.
        /// </summary>
        private const string WithRecipients = ItemCampaigns + " JOIN T_ScheduleHistory h ON h.Schedule_ID=s.Schedule_ID";
        /// <summary>
        /// Opens the WHERE clause, so whatever is appended must start with AND; cancelled campaigns
        /// are excluded.
        /// </summary>
        private const string LiveCampaigns = " WHERE s.Content_Type='" + ItemContentType + "' AND s.IsCancelled=0";

        /// <summary>
        /// Counts unsent, uncancelled campaigns from this sender for any item of the module; a
        /// result above 0 means something is still queued.
        /// </summary>
        public static int CheckforItemSchedule(int UserID, int customModuleID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*)" + ItemCampaigns + LiveCampaigns + " AND s.Sent_Flag=0 AND s.Sender_UserID=@UserID AND i.UserModule_ID=@customModuleID",
                new { UserID, customModuleID }));
        }

        /// <summary>
        /// MAX over no rows yields NULL, which Convert.ToString returns as an empty string;
        /// otherwise the date is formatted by the current culture.
        /// </summary>
        public static string GetItemMaxScheduleingDate(int UserID, int customModuleID)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT MAX(s.Sending_Date)" + ItemCampaigns + LiveCampaigns + " AND s.Sent_Flag=0 AND s.Sender_UserID=@UserID AND i.UserModule_ID=@customModuleID",
                new { UserID, customModuleID }));
        }

        /// <summary>
        /// DATE() drops the time on both sides, so campaigns at 09:00 and at 18:00 on the requested
        /// day both count; sent and unsent campaigns are included.
        /// </summary>
        public static int CheckItemSendingCountforSendingDate(int UserID, DateTime EventSendingDate, int customModuleID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*)" + ItemCampaigns + LiveCampaigns + " AND s.Sender_UserID=@UserID AND i.UserModule_ID=@customModuleID AND DATE(s.Sending_Date)=DATE(@EventSendingDate)",
                new { UserID, EventSendingDate, customModuleID }));
        }

        /// <summary>
        /// Prepends ItemContentType so the campaign row is tagged as an item campaign, passes the
        /// rest unchanged and returns ScheduledEmails.Insert's result.
        /// </summary>
        public static int InsertItemScheduleDetails(int customID, int SenderProfileID, int SenderUserID, string SchduleEventSubject, string ReceiverEmailID,
            DateTime SendingDate, DateTime ScheduleDate, int SentFlag, bool IsToday, string GroupID, bool ContactusChecked, string ShareBulletin,
            int ID, int verticalID, bool storeLinksChecked)
        {
            return ScheduledEmails.Insert(ItemContentType, customID, SenderProfileID, SenderUserID, SchduleEventSubject, ReceiverEmailID, SendingDate, ScheduleDate, SentFlag, IsToday,
                GroupID, ContactusChecked, ShareBulletin, ID, verticalID, storeLinksChecked);
        }

        /// <summary>
        /// Flags only the history rows of this user and email on uncancelled campaigns for this
        /// item; other recipients' rows are left as they are.
        /// </summary>
        public static int UnsubscribeItemForSchMasterHisIDandUserID(int customID, int UserID, string UserEmail)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_ScheduleHistory h JOIN T_ScheduledEmails s ON s.Schedule_ID=h.Schedule_ID SET h.IsUnsubscribed=1" + LiveCampaigns
                + " AND s.Content_ID=@customID AND h.User_ID=@UserID AND h.Email=@UserEmail", new { customID, UserID, UserEmail });
        }

        /// <summary>
        /// Only unsent campaigns are cancelled; ones already sent keep IsCancelled=0 and stay in
        /// the sent lists and counts.
        /// </summary>
        public static void CancelItemCampaign(int customID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_ScheduledEmails s SET s.IsCancelled=1" + LiveCampaigns + " AND s.Content_ID=@customID AND s.Sent_Flag=0", new { customID });
        }

        /// <summary>
        /// Pending campaigns for one item, with the earliest sending date first.
        /// </summary>
        public static DataTable GetScheduledDetailsByCustomID(int customID)
        {
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Custom_ID, s.Subject, s.Receiver_EmailIDs, s.Group_IDs, s.Sending_Date, s.Schedule_Date, s.Sent_Flag" + ItemCampaigns + LiveCampaigns
                + " AND s.Content_ID=@customID AND s.Sent_Flag=0 ORDER BY s.Sending_Date", new { customID });
        }

        /// <summary>
        /// LEFT JOIN keeps campaigns that have no history rows yet, and GROUP BY gives one row per
        /// campaign with the RecipientCounts columns taken over its history. Sent and unsent
        /// campaigns both appear, newest first.
        /// </summary>
        public static DataTable GetCampaignItemDetailsByDates(int customID)
        {
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Custom_ID, s.Subject, s.Sending_Date, s.Schedule_Date, s.Sent_Flag, " + ScheduledEmails.RecipientCounts + ItemCampaigns
                + " LEFT JOIN T_ScheduleHistory h ON h.Schedule_ID=s.Schedule_ID" + LiveCampaigns
                + " AND s.Content_ID=@customID GROUP BY s.Schedule_ID ORDER BY s.Sending_Date DESC", new { customID });
        }

        /// <summary>
        /// Same calendar-day test as CheckItemSendingCountforSendingDate, but narrowed to one item
        /// through Content_ID instead of the whole module.
        /// </summary>
        public static int GetItemCountforDayforUserDateAndCustomID(int UserID, DateTime SendingDate, int BulletinID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*)" + ItemCampaigns + LiveCampaigns + " AND s.Sender_UserID=@UserID AND s.Content_ID=@BulletinID AND DATE(s.Sending_Date)=DATE(@SendingDate)",
                new { UserID, SendingDate, BulletinID }));
        }

        /// <summary>
        /// Sent campaigns of the profile for items in one button, newest first.
        /// </summary>
        public static DataTable GetSendItemsByProfileID(int profileID, int customerModuleID)
        {
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Custom_ID, i.Item_Title AS Bulletin_Title, s.Subject, s.Receiver_EmailIDs, s.Sending_Date" + ItemCampaigns + LiveCampaigns
                + " AND s.Sent_Flag=1 AND s.Sender_ProfileID=@profileID AND i.UserModule_ID=@customerModuleID ORDER BY s.Sending_Date DESC", new { profileID, customerModuleID });
        }

        /// <summary>
        /// COUNT without GROUP BY returns exactly one row, holding 0 when nobody has unsubscribed.
        /// </summary>
        public static DataTable GetOptOutCountForItems(int customId)
        {
            return DataAccess.GetDataTable("SELECT COUNT(h.SchHis_ID) AS OptOut_Count" + WithRecipients + LiveCampaigns
                + " AND s.Content_ID=@customId AND h.IsUnsubscribed=1", new { customId });
        }

        /// <summary>
        /// flag=1 limits the result to one item; any other flag covers every sent campaign of the
        /// profile's items, and customID is then ignored.
        /// </summary>
        public static DataSet GetItemsCount(int customID, int flag, int ProfileID)
        {
            return DataAccess.GetDataSet("SELECT " + ScheduledEmails.RecipientCounts + WithRecipients + LiveCampaigns
                + " AND s.Sent_Flag=1 AND i.Profile_ID=@ProfileID AND (@flag<>1 OR s.Content_ID=@customID)", new { customID, flag, ProfileID });
        }

        /// <summary>
        /// Skips LiveCampaigns, so cancelled campaigns and any content type are returned, with
        /// IsCancelled for the caller to check; the item join still drops campaigns whose item row
        /// is gone.
        /// </summary>
        public static DataTable GetItemDetailsBySchID(int schID)
        {
            return DataAccess.GetDataTable("SELECT s.Schedule_ID, s.Content_ID AS Custom_ID, i.UserModule_ID, i.Item_Title AS Bulletin_Title, i.Item_Html AS Bulletin_HTML, s.Sender_ProfileID, s.Sender_UserID, s.Subject,"
                + " s.Receiver_EmailIDs, s.Group_IDs, s.Sending_Date, s.Schedule_Date, s.Sent_Flag, s.IsToday, s.Contactus_Checked, s.Store_Links_Checked, s.Share_Bulletin, s.Vertical_ID, s.IsCancelled"
                + " FROM T_ScheduledEmails s JOIN T_CustomModuleItems i ON i.Custom_ID=s.Content_ID WHERE s.Schedule_ID=@schID", new { schID });
        }
        #endregion

        #region App buttons and forms
        /// <summary>
        /// LEFT JOIN keeps buttons that have no template; their Module_Name is NULL.
        /// </summary>
        private const string ButtonSelect = "SELECT u.UserModule_ID, u.Profile_ID, u.User_ID, u.Module_ID, t.Module_Name, u.App_Icon, u.TabName, u.ButtonType, u.Purchase_Type, u.Access_Type, u.Manage_Url,"
            + " u.IsHasChilds, u.IsActive, u.IsVisible, u.Order_No, u.OrderDetails_ID, u.DefaultButton_ID, u.Created_Date, u.Expired_Date FROM T_UserCustomModules u LEFT JOIN T_CustomModuleTemplates t ON t.Module_ID=u.Module_ID";
        /// <summary>
        /// Column list only; each caller appends a SELECT that produces these 11 columns in this
        /// order, the last being Created_User.
        /// </summary>
        private const string ButtonFromDefault = "INSERT INTO T_UserCustomModules (Profile_ID, User_ID, Module_ID, App_Icon, TabName, ButtonType, Manage_Url, IsHasChilds, Order_No, DefaultButton_ID, Created_User)";
        /// <summary>
        /// Callers append further columns or the FROM clause, and must name T_Forms as f.
        /// </summary>
        private const string FormSelect = "SELECT f.Form_ID, f.Form_Name, f.Domain_Name";

        /// <summary>
        /// Active buttons only, in Order_No order with UserModule_ID breaking ties.
        /// </summary>
        public static DataTable GetUserCustomModules(int userID)
        {
            return DataAccess.GetDataTable(ButtonSelect + " WHERE u.User_ID=@userID AND u.IsActive=1 ORDER BY u.Order_No, u.UserModule_ID", new { userID });
        }

        /// <summary>
        /// There is no IsActive test, so inactive buttons are still found by ID.
        /// </summary>
        public static DataTable GetUserCustomModuleById(int userModuleID)
        {
            return DataAccess.GetDataTable(ButtonSelect + " WHERE u.UserModule_ID=@userModuleID", new { userModuleID });
        }

        /// <summary>
        /// When onlyVisible is true, the IF()s keep the current TabName and App_Icon, so only
        /// visibility and the modifier change; otherwise all three are replaced.
        /// </summary>
        public static void UpdateCustomModuleIcon(int userModuleID, bool isVisible, string tabName, string appIcon, bool onlyVisible, int cUserID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_UserCustomModules SET IsVisible=@isVisible, TabName=IF(@onlyVisible, TabName, @tabName), App_Icon=IF(@onlyVisible, App_Icon, @appIcon),"
                + " Modified_User=@cUserID, Modify_Date=NOW() WHERE UserModule_ID=@userModuleID", new { userModuleID, isVisible, tabName, appIcon, onlyVisible, cUserID });
        }

        /// <summary>
        /// A null customID lists every active form of the button; otherwise only forms whose
        /// Module_ID equals the item's are listed. An unknown customID makes the subquery NULL, so
        /// no rows match.
        /// </summary>
        public static DataTable GetActiveForms(int userModuleID, int? customID)
        {
            return DataAccess.GetDataTable(FormSelect + ", p.PurchasedForm_ID, p.UserModule_ID, p.Module_ID FROM T_PurchasedForms p JOIN T_Forms f ON f.Form_ID=p.Form_ID WHERE p.UserModule_ID=@userModuleID AND p.IsActive=1"
                + " AND (@customID IS NULL OR p.Module_ID=(SELECT Module_ID FROM T_CustomModuleItems WHERE Custom_ID=@customID)) ORDER BY f.Form_Name", new { userModuleID, customID });
        }

        /// <summary>
        /// Active forms of the domain that have not yet been bought for this button, ordered by
        /// form name.
        /// </summary>
        public static DataTable GetRemainingForms(int userModuleID, string domainName, int userID)
        {
            return DataAccess.GetDataTable(FormSelect + " FROM T_Forms f WHERE f.Domain_Name=@domainName AND f.IsActive=1"
                + " AND NOT EXISTS (SELECT 1 FROM T_PurchasedForms p WHERE p.Form_ID=f.Form_ID AND p.UserModule_ID=@userModuleID) ORDER BY f.Form_Name", new { userModuleID, domainName });
        }

        public static void InsertPurchasedForms(int formID, int userModuleID, int moduleID, int createdUser, bool isActive)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_PurchasedForms (Form_ID, UserModule_ID, Module_ID, IsActive, Created_User) VALUES (@formID, @userModuleID, @moduleID, @isActive, @createdUser)",
                new { formID, userModuleID, moduleID, createdUser, isActive });
        }

        public static DataSet GetManageAddOns(int userID, int? userModuleID)
        {
            // The same filter text goes into both statements, so the second result set holds the
            // non-deleted items of exactly the buttons in the first. A null userModuleID covers
            // every active button of the user.
            const string filter = " WHERE u.User_ID=@userID AND u.IsActive=1 AND (@userModuleID IS NULL OR u.UserModule_ID=@userModuleID)";
            // The two semicolon-separated statements give a DataSet of buttons followed by their
            // items, ordered by button and then by item order.
            return DataAccess.GetDataSet(ButtonSelect + filter + " ORDER BY u.Order_No, u.UserModule_ID;"
                + ItemSelect + " JOIN T_UserCustomModules u ON u.UserModule_ID=i.UserModule_ID" + filter + " AND i.IsDeleted=0 ORDER BY i.UserModule_ID, i.Order_No, i.Custom_ID", new { userID, userModuleID });
        }

        /// <summary>
        /// Sets the position of one button only; no other button is renumbered.
        /// </summary>
        public static int UpdateAppButtnOrder(int userModuleID, int OrderNo, int cuserID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_UserCustomModules SET Order_No=@OrderNo, Modified_User=@cuserID, Modify_Date=NOW() WHERE UserModule_ID=@userModuleID", new { userModuleID, OrderNo, cuserID });
        }

        /// <summary>
        /// Copies each default button of the domain that is not an initial add-on, giving it the
        /// profile, user and creator passed in. Nothing here checks for copies made earlier, so
        /// repeating the call adds another set.
        /// </summary>
        public static void InsertDefaultAppButtons(int profileID, int userID, string domainName, int cuserID)
        {
            DataAccess.ExecuteNonQuery(ButtonFromDefault + " SELECT @profileID, @userID, Module_ID, App_Icon, TabName, ButtonType, Manage_Url, IsHasChilds, Order_No, DefaultButton_ID, @cuserID"
                + " FROM T_DefaultAppButtons WHERE Domain_Name=@domainName AND IsInitialAddOn=0", new { profileID, userID, domainName, cuserID });
        }

        /// <summary>
        /// Initial add-ons of one button type that the user has no active copy of; a copy that has
        /// been set inactive no longer hides the offer.
        /// </summary>
        public static DataTable GetInitialAddOns(string domainName, string buttonType, int userID)
        {
            return DataAccess.GetDataTable("SELECT d.DefaultButton_ID, d.Module_ID, t.Module_Name, d.TabName, d.App_Icon, d.ButtonType, d.Order_No FROM T_DefaultAppButtons d LEFT JOIN T_CustomModuleTemplates t ON t.Module_ID=d.Module_ID"
                + " WHERE d.Domain_Name=@domainName AND d.ButtonType=@buttonType AND d.IsInitialAddOn=1 AND NOT EXISTS (SELECT 1 FROM T_UserCustomModules u WHERE u.User_ID=@userID"
                + " AND u.DefaultButton_ID=d.DefaultButton_ID AND u.IsActive=1) ORDER BY d.Order_No", new { domainName, buttonType, userID });
        }

        /// <summary>
        /// Copies a single default button, but Module_ID comes from the moduleID argument instead
        /// of the default row.
        /// </summary>
        public static void InsertInitialAddOns(int defaultButtonID, int moduleID, int userID, int profileID, int cuserID)
        {
            DataAccess.ExecuteNonQuery(ButtonFromDefault + " SELECT @profileID, @userID, @moduleID, App_Icon, TabName, ButtonType, Manage_Url, IsHasChilds, Order_No, DefaultButton_ID, @cuserID"
                + " FROM T_DefaultAppButtons WHERE DefaultButton_ID=@defaultButtonID", new { defaultButtonID, moduleID, userID, profileID, cuserID });
        }

        /// <summary>
        /// Owner and creator both come from the profile row: a missing profile makes the join
        /// empty, so nothing is inserted.
        /// </summary>
        public static void AddAdditionalTab(string domainName, int profileID, string buttonType)
        {
            DataAccess.ExecuteNonQuery(ButtonFromDefault + " SELECT p.Profile_ID, p.User_ID, d.Module_ID, d.App_Icon, d.TabName, d.ButtonType, d.Manage_Url, d.IsHasChilds, d.Order_No, d.DefaultButton_ID, p.User_ID"
                + " FROM T_DefaultAppButtons d JOIN T_Profiles p ON p.Profile_ID=@profileID WHERE d.Domain_Name=@domainName AND d.ButtonType=@buttonType AND d.IsInitialAddOn=0", new { domainName, profileID, buttonType });
        }

        /// <summary>
        /// Published_Count counts the button's published, non-deleted items. With no items, MAX()
        /// is NULL and GREATEST() would be NULL too, so the IFNULLs fall back to Created_Date; an
        /// untouched button with no items reports its own Created_Date. A button that does not
        /// match the user and profile gives no row.
        /// </summary>
        public static DataTable GetAppVerionDetailsByUMID(int pUserID, int pProfileID, int pUMID)
        {
            return DataAccess.GetDataTable("SELECT u.UserModule_ID, u.TabName, u.ButtonType, p.App_Name, COUNT(i.Custom_ID) AS Published_Count,"
                + " GREATEST(IFNULL(u.Modify_Date, u.Created_Date), IFNULL(MAX(IFNULL(i.Modified_Date, i.Created_Date)), u.Created_Date)) AS Last_Modified FROM T_UserCustomModules u"
                + " JOIN T_Profiles p ON p.Profile_ID=u.Profile_ID LEFT JOIN T_CustomModuleItems i ON i.UserModule_ID=u.UserModule_ID AND i.IsPublished=1 AND i.IsDeleted=0"
                + " WHERE u.UserModule_ID=@pUMID AND u.User_ID=@pUserID AND u.Profile_ID=@pProfileID GROUP BY u.UserModule_ID", new { pUserID, pProfileID, pUMID });
        }
        #endregion

        #region Private call index
        /// <summary>
        /// Insert and update both pair these 33 columns with ItemValues by position, so the two
        /// lists must keep the same order and count.
        /// </summary>
        private const string ItemColumns = "UserModule_ID, Profile_ID, User_ID, Title, Image_Urls, Mobile_Number, IsAutoEmail, Email_Subject, Email_Description, Email_GroupIDs, IsAutoPushNotification,"
            + " PushNotification_Subject, PushNotification_Description, PushNotification_GroupIDs, IsAutoTextMessage, SMS_Subject, SMS_Description, SMS_GroupIDs, IsGPSInformation, IsAllPhoneInformation,"
            + " IsActive, IsDeleted, IsPublish, IsPublic, Description, Preview_Html, IsVisible, IsInitiatesPhoneCall, IsPredefinedMessage, IsUploadImage, IsAnonymous, AppUserAnonymousType, Category_ID";
        private const string ItemValues = "@UserModuleID, @ProfileID, @UserID, @Title, @ImageUrls, @MobileNumber, @IsAutoEmail, @Email_Subject, @Email_Description, @Email_GroupIDs, @IsAutoPushNotification,"
            + " @PushNotification_Subject, @PushNotification_Description, @PushNotification_GroupIDs, @IsAutoTextMessage, @SMS_Subject, @SMS_Description, @SMS_GroupIDs, @IsGPSInformation, @IsAllPhoneInformation,"
            + " @IsActive, @IsDeleted, @IsPublish, @IsPublic, @Description, @PreviewHtml, @IsVisible, @IsInitiatesPhoneCall, @IsPredefinedMessage, @IsUploadImage, @IsAnonymous, @AppUserAnonymousType, @CategoryID";
        /// <summary>
        /// Excludes deleted items; callers append AND clauses.
        /// </summary>
        private const string CallItemSelect = "SELECT i.* FROM T_CallIndexItems i WHERE i.IsDeleted=0";
        /// <summary>
        /// Contacts_Count counts non-deleted contacts assigned to the group, active or not; callers
        /// append AND clauses after IsDeleted=0.
        /// </summary>
        private const string GroupSelect = "SELECT g.ContactGroup_ID, g.GroupName, g.Group_Description, g.IsActive, g.UserModule_ID, g.Profile_ID, g.User_ID, g.Created_Date,"
            + " (SELECT COUNT(*) FROM T_ContactGroupAssignments a JOIN T_Contacts c ON c.Contact_ID=a.Contact_ID WHERE a.ContactGroup_ID=g.ContactGroup_ID AND c.IsDeleted=0) AS Contacts_Count"
            + " FROM T_ContactGroups g WHERE g.IsDeleted=0";
        /// <summary>
        /// Paired by position with ContactValues; each list has 20 entries.
        /// </summary>
        private const string ContactColumns = "FirstName, LastName, Email, Company_Name, Address, City, State, Zipcode, Landline, Mobile_Number, Fax_Number, IsActive, IsDeleted, UserModule_ID, Profile_ID, User_ID,"
            + " Position, Organization, IsAllowedToSendInvitation, IsEmail_SMS_Unsubscribe";
        private const string ContactValues = "@FirstName, @LastName, @EmailID, @CompanyName, @Address, @City, @State, @Zipcode, @Landline, @MobileNumber, @FaxNumber, @IsActive, @IsDeleted, @UserModuleID, @ProfileID, @UserID,"
            + " @Position, @Organization, @IsAllowedToSendIvitation, @IsEmail_SMS_Unsubscribe";
        private const string ContactSelect = "SELECT c.Contact_ID, c.FirstName, c.LastName, c.Email, c.Company_Name, c.Address, c.City, c.State, c.Zipcode, c.Landline, c.Mobile_Number, c.Fax_Number,"
            + " c.Position, c.Organization, c.IsAllowedToSendInvitation, c.IsEmail_SMS_Unsubscribe, c.IsActive, c.UserModule_ID, c.Profile_ID, c.User_ID, c.Created_Date FROM T_Contacts c WHERE c.IsDeleted=0";
        /// <summary>
        /// string.Format fills {0} with a parameter name. Spaces are removed so that a list such as
        /// "3, 7" becomes "3,7" for FIND_IN_SET, and a contact in any listed group qualifies.
        /// </summary>
        private const string InGroups = " EXISTS (SELECT 1 FROM T_ContactGroupAssignments a WHERE a.Contact_ID=c.Contact_ID AND FIND_IN_SET(a.ContactGroup_ID, REPLACE({0}, ' ', '')))";
        /// <summary>
        /// CONCAT_WS skips NULL parts and joins names, email and mobile with spaces. A null search
        /// term becomes '' and matches every contact, while "55" matches any mobile number
        /// containing 55.
        /// </summary>
        private const string Matches = " CONCAT_WS(' ', c.FirstName, c.LastName, c.Email, c.Mobile_Number) LIKE CONCAT('%', IFNULL({0}, ''), '%')";

        private static string SetList(string columns, string values)
        {
            return string.Join(", ", System.Linq.Enumerable.Zip(columns.Split(','), values.Split(','), (c, v) => c.Trim() + "=" + v.Trim()));
        }

        /// <summary>
        /// values must supply every ItemValues name plus CreatedUser, ModifyUser and CustomID.
        /// </summary>
        private static int SaveCallItem(int CustomID, object values)
        {
            if (CustomID == 0)
            {
                // A new item goes last in its button: with Order_No 1 to 4 present it gets 5, and
                // the first item gets IFNULL(NULL, 0) + 1 = 1. An aggregate SELECT without GROUP
                // BY yields exactly one row, so exactly one item is inserted.
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_CallIndexItems (" + ItemColumns + ", Order_No, Created_User) SELECT " + ItemValues
                    + ", IFNULL(MAX(Order_No), 0) + 1, @CreatedUser FROM T_CallIndexItems WHERE UserModule_ID=@UserModuleID; SELECT LAST_INSERT_ID();", values));
            }
            // An update rewrites all 33 columns but keeps Order_No and Created_User.
            DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET " + SetList(ItemColumns, ItemValues) + ", Modify_User=@ModifyUser, Modified_Date=NOW() WHERE Custom_ID=@CustomID", values);
            return CustomID;
        }

        /// <summary>
        /// Inserts when contactID is 0 and otherwise updates that contact; the update keeps
        /// Created_User.
        /// </summary>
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
            // A positive groupId always adds a new assignment for the saved contact, without
            // checking whether one already exists; 0 leaves group membership unchanged.
            if (groupId > 0)
            {
                AssignGroupContactID(0, groupId, contactID);
            }
            return contactID;
        }

        /// <summary>
        /// Visible, non-deleted items of the profile whose button has the given ButtonType, grouped
        /// by button and then in Order_No order; a null userModuleId covers all such buttons.
        /// </summary>
        private static DataTable GetCallButtons(int profileID, int? userModuleId, string buttonType)
        {
            return DataAccess.GetDataTable(CallItemSelect + " AND i.Profile_ID=@profileID AND (@userModuleId IS NULL OR i.UserModule_ID=@userModuleId) AND i.IsVisible=1"
                + " AND i.UserModule_ID IN (SELECT UserModule_ID FROM T_UserCustomModules WHERE ButtonType=@buttonType)"
                + " ORDER BY i.UserModule_ID, i.Order_No", new { profileID, userModuleId, buttonType });
        }

        /// <summary>
        /// There is no IsVisible test, so hidden items are listed for management; deleted ones are
        /// not.
        /// </summary>
        public static DataTable GetAllManageCallIndexAddOns(int pUserID, int pCustomModuleId)
        {
            return DataAccess.GetDataTable(CallItemSelect + " AND i.User_ID=@pUserID AND i.UserModule_ID=@pCustomModuleId ORDER BY i.Order_No", new { pUserID, pCustomModuleId });
        }

        /// <summary>
        /// Flips IsVisible, so two calls restore the original state.
        /// </summary>
        public static int ChangeCallAddOnVisiblity(int customId, int modifiedUser)
        {
            return DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET IsVisible=NOT IsVisible, Modify_User=@modifiedUser, Modified_Date=NOW() WHERE Custom_ID=@customId", new { customId, modifiedUser });
        }

        public static DataSet GetGroupsData(int UserModuleID)
        {
            return GetCallIndexGroups(UserModuleID);
        }

        /// <summary>
        /// The private save has no anonymity or category inputs and writes false, 0 and 0 for them;
        /// on update these overwrite whatever the item held.
        /// </summary>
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

        /// <summary>
        /// Selects call items under buttons of type PrivateCallAddOns.
        /// </summary>
        public static DataTable GetCallIndex_Buttons(int pProfileID, int? userModuleId)
        {
            return GetCallButtons(pProfileID, userModuleId, "PrivateCallAddOns");
        }

        /// <summary>
        /// Returns the first table of GetCallIndexByID, which is empty when the item is missing or
        /// deleted.
        /// </summary>
        public static DataTable GetCallIndexDetailsByID(int pCustomID)
        {
            return GetCallIndexByID(pCustomID).Tables[0];
        }

        /// <summary>
        /// Soft delete by item ID alone; UserID is recorded as the modifier, not checked against
        /// the owner.
        /// </summary>
        public static void DeleteCallIndexItem(int pCustomID, int UserID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET IsDeleted=1, Modify_User=@UserID, Modified_Date=NOW() WHERE Custom_ID=@pCustomID", new { pCustomID, UserID });
        }

        /// <summary>
        /// Active groups of the user within the button, ordered by name.
        /// </summary>
        public static DataTable GetGroupNamesForSendInvitation(int pUserModuleID, int pUserID)
        {
            return DataAccess.GetDataTable(GroupSelect + " AND g.UserModule_ID=@pUserModuleID AND g.User_ID=@pUserID AND g.IsActive=1 ORDER BY g.GroupName", new { pUserModuleID, pUserID });
        }

        /// <summary>
        /// A null, empty or "0" pGroupID skips the group test; otherwise the contact must belong to
        /// one of the listed groups. Only active contacts who have not unsubscribed appear, further
        /// narrowed by the pValue search.
        /// </summary>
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

        /// <summary>
        /// ID 0 inserts and returns the new ID; otherwise the name, description and both flags are
        /// updated, and the owner, button and profile stay as they were.
        /// </summary>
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

        /// <summary>
        /// A null or empty GroupIDs returns every active contact of the button; unsubscribed
        /// contacts are not excluded here.
        /// </summary>
        public static DataTable GetActiveContacts(int UserModuleID, string GroupIDs)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID AND c.IsActive=1 AND (IFNULL(@GroupIDs, '')='' OR" + string.Format(InGroups, "@GroupIDs") + ")"
                + " ORDER BY c.FirstName, c.LastName", new { UserModuleID, GroupIDs });
        }

        /// <summary>
        /// Every non-deleted contact of the button, active or not.
        /// </summary>
        public static DataTable GetAllContacts(int UserModuleID)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID ORDER BY c.FirstName, c.LastName", new { UserModuleID });
        }

        /// <summary>
        /// Soft-deletes the listed groups and removes their assignment rows outright; the contacts
        /// themselves stay. Both statements use the same space-stripped list, so "4, 9" becomes
        /// "4,9".
        /// </summary>
        public static void DeleteGroups(string groupIds)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_ContactGroups SET IsDeleted=1 WHERE FIND_IN_SET(ContactGroup_ID, REPLACE(@groupIds, ' ', ''));"
                + " DELETE FROM T_ContactGroupAssignments WHERE FIND_IN_SET(ContactGroup_ID, REPLACE(@groupIds, ' ', ''))", new { groupIds });
        }

        /// <summary>
        /// Passes groupId 0, so group membership is left to AssignGroupContactID.
        /// </summary>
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

        /// <summary>
        /// Title is stored as Position, and both the invitation and unsubscribe flags are written
        /// as false, also when updating an existing contact.
        /// </summary>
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

        /// <summary>
        /// An assignID of 0 adds an assignment and returns its ID; any other assignID moves that
        /// row to the given group and contact.
        /// </summary>
        public static int AssignGroupContactID(int assignID, int GroupID, int contactID)
        {
            if (assignID == 0)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ContactGroupAssignments (ContactGroup_ID, Contact_ID) VALUES (@GroupID, @contactID); SELECT LAST_INSERT_ID();", new { GroupID, contactID }));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_ContactGroupAssignments SET ContactGroup_ID=@GroupID, Contact_ID=@contactID WHERE Assign_ID=@assignID", new { assignID, GroupID, contactID });
            return assignID;
        }

        /// <summary>
        /// Assignments are removed first, then contacts are soft-deleted. ROW_COUNT() reports the
        /// UPDATE, and IsDeleted=0 leaves already-deleted contacts out of it, so "5, 8" with 8
        /// already deleted gives 1.
        /// </summary>
        public static int DeleteContacts(string contactIds)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("DELETE FROM T_ContactGroupAssignments WHERE FIND_IN_SET(Contact_ID, REPLACE(@contactIds, ' ', ''));"
                + " UPDATE T_Contacts SET IsDeleted=1 WHERE FIND_IN_SET(Contact_ID, REPLACE(@contactIds, ' ', '')) AND IsDeleted=0; SELECT ROW_COUNT();", new { contactIds }));
        }

        /// <summary>
        /// Counts assignment rows; 0 means the contact is not in the group.
        /// </summary>
        public static int CheckAssignGroupToContact(int contactID, int GroupID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ContactGroupAssignments WHERE Contact_ID=@contactID AND ContactGroup_ID=@GroupID", new { contactID, GroupID }));
        }

        /// <summary>
        /// Substring match on email among non-deleted contacts, active or not. A null searchText
        /// makes CONCAT return NULL, so nothing matches.
        /// </summary>
        public static DataTable SearchEmailID(string searchText, int UserModuleID)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID AND c.Email LIKE CONCAT('%', @searchText, '%') ORDER BY c.Email", new { searchText, UserModuleID });
        }

        /// <summary>
        /// Group names are joined as "A, B" in name order; a contact in no group gives NULL, which
        /// Convert.ToString returns as an empty string.
        /// </summary>
        public static string GetCallContactGroups(int contactId)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT GROUP_CONCAT(g.GroupName ORDER BY g.GroupName SEPARATOR ', ') FROM T_ContactGroupAssignments a"
                + " JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID WHERE a.Contact_ID=@contactId AND g.IsDeleted=0", new { contactId }));
        }

        public static DataSet GetGroupByID(int GroupID)
        {
            return DataAccess.GetDataSet(GroupSelect + " AND g.ContactGroup_ID=@GroupID", new { GroupID });
        }

        /// <summary>
        /// Two result sets: the contact row, then the non-deleted groups it belongs to, ordered by
        /// name.
        /// </summary>
        public static DataSet GetContactByID(int ContactID)
        {
            return DataAccess.GetDataSet(ContactSelect + " AND c.Contact_ID=@ContactID; SELECT g.ContactGroup_ID, g.GroupName FROM T_ContactGroupAssignments a"
                + " JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID WHERE a.Contact_ID=@ContactID AND g.IsDeleted=0 ORDER BY g.GroupName", new { ContactID });
        }

        public static DataSet GetCallIndexByID(int CustomID)
        {
            return DataAccess.GetDataSet(CallItemSelect + " AND i.Custom_ID=@CustomID", new { CustomID });
        }

        /// <summary>
        /// Active contacts belonging to any group listed in the item's email, push or SMS group
        /// IDs; EXISTS lists each contact once, even when several lists include their groups.
        /// </summary>
        public static DataTable GetGroupContactsByID(int CustomID)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.IsActive=1 AND EXISTS (SELECT 1 FROM T_ContactGroupAssignments a JOIN T_CallIndexItems i ON i.Custom_ID=@CustomID"
                + " WHERE a.Contact_ID=c.Contact_ID AND (FIND_IN_SET(a.ContactGroup_ID, REPLACE(i.Email_GroupIDs, ' ', '')) OR FIND_IN_SET(a.ContactGroup_ID, REPLACE(i.PushNotification_GroupIDs, ' ', ''))"
                + " OR FIND_IN_SET(a.ContactGroup_ID, REPLACE(i.SMS_GroupIDs, ' ', '')))) ORDER BY c.FirstName, c.LastName", new { CustomID });
        }

        /// <summary>
        /// Counts other non-deleted contacts in the button that share the email or the mobile
        /// number. A blank email or number is left out of the test, and pContactID excludes the
        /// contact being edited. With email '' and a number given, only the number is compared.
        /// </summary>
        public static int CheckEmailExists(string EmailID, int UserModuleID, int pContactID, string MobileNumber)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_Contacts WHERE UserModule_ID=@UserModuleID AND IsDeleted=0 AND Contact_ID<>@pContactID"
                + " AND ((IFNULL(@EmailID, '')<>'' AND Email=@EmailID) OR (IFNULL(@MobileNumber, '')<>'' AND Mobile_Number=@MobileNumber))", new { EmailID, UserModuleID, pContactID, MobileNumber }));
        }

        /// <summary>
        /// Sets one item's position without renumbering the others, and returns nothing.
        /// </summary>
        public static void UpdateCallAddonOrder(int customID, int OrderNo, int ID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_CallIndexItems SET Order_No=@OrderNo, Modify_User=@ID, Modified_Date=NOW() WHERE Custom_ID=@customID", new { customID, OrderNo, ID });
        }

        /// <summary>
        /// Includes hidden items; deleted ones are left out.
        /// </summary>
        public static DataTable GetAllCallIndexAddOnsByOrder(int userModuleId)
        {
            return DataAccess.GetDataTable(CallItemSelect + " AND i.UserModule_ID=@userModuleId ORDER BY i.Order_No", new { userModuleId });
        }

        /// <summary>
        /// Reads T_UserCustomModules directly, limited to active buttons of type PrivateCallAddOns.
        /// </summary>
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

        /// <summary>
        /// Like CheckAssignGroupToContact, but counts only assignments to groups of the given
        /// button.
        /// </summary>
        public static int CheckCallIndexAssignGroupToContact(int chkContactId, int groupId, int UserModuleID)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_ContactGroupAssignments a JOIN T_ContactGroups g ON g.ContactGroup_ID=a.ContactGroup_ID"
                + " WHERE a.Contact_ID=@chkContactId AND a.ContactGroup_ID=@groupId AND g.UserModule_ID=@UserModuleID", new { chkContactId, groupId, UserModuleID }));
        }

        /// <summary>
        /// Searches names, email and mobile through Matches; inactive and unsubscribed contacts are
        /// included.
        /// </summary>
        public static DataTable GetCallIndexContactsbyUserModuleID(int UserModuleID, string SearchText)
        {
            return DataAccess.GetDataTable(ContactSelect + " AND c.UserModule_ID=@UserModuleID AND" + string.Format(Matches, "@SearchText") + " ORDER BY c.FirstName, c.LastName", new { UserModuleID, SearchText });
        }
        #endregion

        #region Public call index
        /// <summary>
        /// Push fields are fixed to false and empty strings, so saving an existing item here clears
        /// any push settings it had.
        /// </summary>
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

        /// <summary>
        /// The public wrappers below call the private-region methods directly and add no ButtonType
        /// test, so they accept any call-index item, group or contact ID.
        /// </summary>
        public static DataSet GetPublicCallIndexByID(int CustomID)
        {
            return GetCallIndexByID(CustomID);
        }

        public static DataSet GetPublicGroupsData(int UserModuleID)
        {
            return GetCallIndexGroups(UserModuleID);
        }

        /// <summary>
        /// PhoneNumber is compared against the contacts' Mobile_Number column.
        /// </summary>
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

        /// <summary>
        /// Returns the count of contacts newly soft-deleted by DeleteContacts.
        /// </summary>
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

        /// <summary>
        /// Same query as GetCallIndex_Buttons, but for buttons of type PublicCallAddOns.
        /// </summary>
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

        /// <summary>
        /// Copies the user's name, email and mobile into a contact of the item's button, owned by
        /// the item's owner. It is skipped when a non-deleted contact there already has that email,
        /// and nothing is inserted when the item or the user is missing.
        /// </summary>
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
