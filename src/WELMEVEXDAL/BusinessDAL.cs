/*
 * Reads and writes profile, user, app-button, app-message, invoice and sales-commission data, each
 * method running one SQL statement through DataAccess with an anonymous parameter object.
 * Publisher lookups share the ItemPublishers subquery, which maps a content type name either to a
 * module page title or to an item's own custom button. GetAllApproveRejectCCUsers first runs a
 * scalar query for the account owner, then feeds that value into the publisher list. App alerts
 * and tips share one message query that differs only in Message_Type.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BusinessDAL
    {
        #region Sales commission
        public static DataTable GetPurchageOrderDetails(int userID, int purchaseOrderID)
        {
            // Lines of one order, returned only if the order belongs to userID; otherwise no rows
            // come back.
            return DataAccess.GetDataTable("SELECT o.Order_ID, o.SalesPersonID, o.Created_Date, d.OrderDetails_ID, d.Item_Name, d.Total_Amount, d.OrderBillable_Amt FROM T_Orders o"
                + " JOIN T_OrderDetails d ON d.Order_ID=o.Order_ID WHERE o.User_ID=@userID AND o.Order_ID=@purchaseOrderID ORDER BY d.OrderDetails_ID", new { userID, purchaseOrderID });
        }

        public static DataTable GetSalesPersonCommission(int salesPersonID)
        {
            // The LEFT JOIN keeps a salesperson who has no commission plan, with CPercentage NULL.
            // Both the person's own Percentage and the plan's are returned.
            return DataAccess.GetDataTable("SELECT s.SalePerson_ID, s.Name, s.Manager_ID, s.Percentage, c.Percentage AS CPercentage, s.IsActive, s.Effected_Date FROM T_SalesPersons s"
                + " LEFT JOIN T_Commissions c ON c.Commission_ID=s.Commission_ID WHERE s.SalePerson_ID=@salesPersonID", new { salesPersonID });
        }

        public static void AddSalesReport(int orderID, decimal totalAmt, decimal purchaseAmt, int salesPersonID, decimal commsAmt, int userID, DateTime transactionDate, int percentage)
        {
            // Writes one commission record, with the amounts passed in already computed.
            DataAccess.ExecuteNonQuery("INSERT INTO T_SalesReports (Order_ID, Total_Amount, Purchase_Amount, SalePerson_ID, Commission_Amount, User_ID, Transaction_Date, Percentage)"
                + " VALUES (@orderID, @totalAmt, @purchaseAmt, @salesPersonID, @commsAmt, @userID, @transactionDate, @percentage)",
                new { orderID, totalAmt, purchaseAmt, salesPersonID, commsAmt, userID, transactionDate, percentage });
        }
        #endregion

        #region Profiles, tabs and app stores
        /// <summary>
        /// Subquery of the publisher associates for an item owned by ownerID. A typeName of
        /// Bulletin, Update, Event or survey selects a page title. custom module or calendar addon
        /// looks up the item's own UserModule_ID through bulletinID. Any other typeName makes both
        /// CASEs NULL, so no row matches. Callers must supply ownerID, typeName and bulletinID.
        /// </summary>
        private const string ItemPublishers = "SELECT p.Associate_ID FROM T_UserModulePermissions p WHERE p.User_ID=@ownerID AND p.IsPublisher=1 AND (p.Page_Title=CASE @typeName"
            + " WHEN 'Bulletin' THEN 'Bulletins' WHEN 'Update' THEN 'Updates' WHEN 'Event' THEN 'EventCalendar' WHEN 'survey' THEN 'Surveys' END"
            + " OR p.UserModule_ID=CASE @typeName WHEN 'custom module' THEN (SELECT UserModule_ID FROM T_CustomModuleItems WHERE Custom_ID=@bulletinID)"
            + " WHEN 'calendar addon' THEN (SELECT UserModule_ID FROM T_CalendarAddOnItems WHERE CalendarEvent_ID=@bulletinID) END)";

        public static DataTable GetProfileDetailsByProfileID(int profileID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Profiles WHERE Profile_ID=@profileID", new { profileID });
        }

        public static DataTable GetuserdetailsByProfileID(int profileID)
        {
            // The profile's owning user row, plus its Profile_ID.
            return DataAccess.GetDataTable("SELECT u.*, p.Profile_ID FROM T_Users u JOIN T_Profiles p ON p.User_ID=u.User_ID WHERE p.Profile_ID=@profileID", new { profileID });
        }

        public static DataTable GetUserDetailsByUserID(int userID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Users WHERE User_ID=@userID", new { userID });
        }

        /// <summary>
        /// The app button of an item: a custom or calendar add-on item's own button, else the user's button of that type
        /// </summary>
        public static DataTable GetTabDetailsByModule(string moduleName, int bulletinID, int userID)
        {
            // For AddOn or CalendarAddOn, the CASE picks the item's own button and the second
            // branch is switched off. For any other name, the CASE is NULL and the user's buttons
            // of that type are returned, possibly more than one.
            return DataAccess.GetDataTable("SELECT UserModule_ID, TabName, ButtonType FROM T_UserCustomModules WHERE UserModule_ID=CASE @moduleName"
                + " WHEN 'AddOn' THEN (SELECT UserModule_ID FROM T_CustomModuleItems WHERE Custom_ID=@bulletinID)"
                + " WHEN 'CalendarAddOn' THEN (SELECT UserModule_ID FROM T_CalendarAddOnItems WHERE CalendarEvent_ID=@bulletinID) END"
                + " OR (User_ID=@userID AND ButtonType=@moduleName AND @moduleName NOT IN ('AddOn', 'CalendarAddOn')) ORDER BY UserModule_ID", new { moduleName, bulletinID, userID });
        }

        public static DataTable GetAllPublishersofItem(int userID, string typeName, int bulletinID)
        {
            // The subquery's ownerID is bound to userID.
            return DataAccess.GetDataTable("SELECT User_ID, Username, Firstname, Lastname FROM T_Users WHERE User_ID IN (" + ItemPublishers + ") ORDER BY User_ID",
                new { ownerID = userID, typeName, bulletinID });
        }

        /// <summary>
        /// The account owner of the author and the item's publishers, other than the author and the approving associate
        /// </summary>
        public static DataTable GetAllApproveRejectCCUsers(int pUserID, int bulletinID, string typeName, int assocUser)
        {
            // The owner is the lowest User_ID that lists pUserID as an associate, and through
            // IFNULL a user who is nobody's associate counts as their own owner. For example,
            // associate 7 under owner 3, with publishers 5 and 9 and assocUser 9, returns users 3
            // and 5.
            int ownerID = Convert.ToInt32(DataAccess.ExecuteScalar("SELECT IFNULL(MIN(User_ID), @pUserID) FROM T_UserModulePermissions WHERE Associate_ID=@pUserID", new { pUserID }));
            // The author and assocUser are removed last, even when they are the owner or a
            // publisher.
            return DataAccess.GetDataTable("SELECT User_ID, Username, Firstname, Lastname FROM T_Users WHERE (User_ID=@ownerID OR User_ID IN (" + ItemPublishers + "))"
                + " AND User_ID NOT IN (@pUserID, @assocUser) ORDER BY User_ID", new { ownerID, pUserID, assocUser, typeName, bulletinID });
        }

        public static bool CheckModuleDisplayOnOff(int pUserID, string pButtonType, int pUserModuleID)
        {
            // pUserModuleID 0 means any button of that type. The result is true when at least one
            // active, visible button matches.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_UserCustomModules WHERE User_ID=@pUserID AND ButtonType=@pButtonType"
                + " AND (@pUserModuleID=0 OR UserModule_ID=@pUserModuleID) AND IsActive=1 AND IsVisible=1", new { pUserID, pButtonType, pUserModuleID })) > 0;
        }

        public static string CheckModuleDisplayType(int pUserID, string pButtonType, int UserModuleID)
        {
            // Convert.ToString turns a null or DBNull scalar into an empty string, so a missing
            // setting yields an empty string.
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT s.Display_Order_Type FROM T_ModuleDisplaySettings s JOIN T_Profiles p ON p.Profile_ID=s.Profile_ID"
                + " WHERE p.User_ID=@pUserID AND s.Button_Type=@pButtonType AND s.UserModule_ID=@UserModuleID", new { pUserID, pButtonType, UserModuleID }));
        }

        public static DataTable GetStoreDetailsById(int userID)
        {
            // Store links owned by the user, in insertion order of their IDs.
            return DataAccess.GetDataTable("SELECT AppStore_ID, Profile_ID, User_ID, App_DisplayName, Store_Type, Store_Url FROM T_AppStoreDetails WHERE User_ID=@userID ORDER BY AppStore_ID", new { userID });
        }

        public static DataTable GetAppStoresLinks(int profileId)
        {
            return DataAccess.GetDataTable("SELECT AppStore_ID, Profile_ID, User_ID, App_DisplayName, Store_Type, Store_Url FROM T_AppStoreDetails WHERE Profile_ID=@profileId ORDER BY AppStore_ID", new { profileId });
        }
        #endregion

        #region App content, messages and logos
        /// <summary>
        /// Active messages of one type for a user, filtered by read state. id 0 returns all of
        /// them, and any other value returns that one message. A null or empty searchText skips the
        /// search. Otherwise Subject and Message are joined with CONCAT_WS, which skips NULLs, and
        /// searched as a substring. All five parameters must be supplied.
        /// </summary>
        private const string AppMessageSelect = "SELECT AppMessage_ID, Profile_ID, User_ID, Message_Type, Subject, Message, Parent_ID, Status, Source_Type, Photo_Name, Latitude, Longitude, Address, IsRead, Created_Date"
            + " FROM T_AppMessages WHERE Message_Type=@messageType AND User_ID=@userid AND IsRead=@isRead AND IsActive=1 AND (@id=0 OR AppMessage_ID=@id)"
            + " AND (IFNULL(@searchText, '')='' OR CONCAT_WS(' ', Subject, Message) LIKE CONCAT('%', @searchText, '%')) ORDER BY Created_Date DESC, AppMessage_ID DESC";

        /// <summary>
        /// The album's photos, the prime photo first; PrimaryImage_Flag is the profile's setting to show it on the home tab
        /// </summary>
        public static DataTable GetProfilePhotosByProfileID(int pProfileID, int pPhotoType)
        {
            // The join adds the profile's PrimaryImage_Flag to every photo row.
            return DataAccess.GetDataTable("SELECT ph.Profile_Photo_ID, ph.Profile_ID, ph.Photo_Type, ph.Photo_Num, ph.Image_OrderNo, ph.Photo_image_path, ph.Photo_Desc, ph.Photo_Prime_Flag, p.PrimaryImage_Flag"
                + " FROM T_ProfilePhotos ph JOIN T_Profiles p ON p.Profile_ID=ph.Profile_ID WHERE ph.Profile_ID=@pProfileID AND ph.Photo_Type=@pPhotoType"
                + " ORDER BY ph.Photo_Prime_Flag DESC, ph.Image_OrderNo, ph.Profile_Photo_ID", new { pProfileID, pPhotoType });
        }

        public static DataTable Getprofiledescription(int pProfileID)
        {
            return DataAccess.GetDataTable("SELECT Profile_ID, Profile_Description, No_Of_Emp, Business_duration, Local_memberships, Facebook_Link, Facebook_Fanpage, LinkedIn_Link, Twitter_Link"
                + " FROM T_Profiles WHERE Profile_ID=@pProfileID", new { pProfileID });
        }

        public static DataTable GetProfileSettingsByprofileID(int pProfileID)
        {
            return DataAccess.GetDataTable("SELECT Profile_ID, Year_Established, No_of_Employees, PrimaryImage_Flag FROM T_Profiles WHERE Profile_ID=@pProfileID", new { pProfileID });
        }

        public static DataTable GetWebLinks(int pProfileID)
        {
            // Active web links in display order.
            return DataAccess.GetDataTable("SELECT WebLink_ID, Profile_ID, Link_Title, Link_Url, Order_No FROM T_WebLinks WHERE Profile_ID=@pProfileID AND IsActive=1 ORDER BY Order_No, WebLink_ID", new { pProfileID });
        }

        /// <summary>
        /// The profile's app buttons that stand for the online business tabs (Page1 Home ... Page8 Web Links), with the icon's base name
        /// </summary>
        public static DataTable GetManageButtonsByProfileID(int pProfileID)
        {
            // Maps known ButtonTypes to Page1 through Page8, and other types come back with Tab_ID
            // NULL. The nested SUBSTRING_INDEX keeps the file name after the last '/', then the
            // part before its first '.', so icons/home.png gives home.
            return DataAccess.GetDataTable("SELECT UserModule_ID, CASE ButtonType WHEN 'Home' THEN 'Page1' WHEN 'AboutUs' THEN 'Page2' WHEN 'Media' THEN 'Page3' WHEN 'Updates' THEN 'Page4'"
                + " WHEN 'Coupons' THEN 'Page5' WHEN 'EventCalendar' THEN 'Page6' WHEN 'Bulletins' THEN 'Page7' WHEN 'WebLinks' THEN 'Page8' END AS Tab_ID, TabName AS Tab_Name,"
                + " SUBSTRING_INDEX(SUBSTRING_INDEX(App_Icon, '/', -1), '.', 1) AS Image_Name, ButtonType, Order_No FROM T_UserCustomModules WHERE Profile_ID=@pProfileID AND IsActive=1"
                + " ORDER BY Order_No, UserModule_ID", new { pProfileID });
        }

        /// <summary>
        /// Contact messages (type 2) that the app sent to the user
        /// </summary>
        public static DataTable GetMobileAppAlerts(bool isRead, int userid, string searchText, int id)
        {
            // Runs the same query as GetMobileTips with a different message type.
            return DataAccess.GetDataTable(AppMessageSelect, new { messageType = 2, isRead, userid, searchText, id });
        }

        /// <summary>
        /// Tips (type 1) that the app sent to the user
        /// </summary>
        public static DataTable GetMobileTips(bool isRead, int userid, string searchText, int id)
        {
            return DataAccess.GetDataTable(AppMessageSelect, new { messageType = 1, isRead, userid, searchText, id });
        }

        public static void Insert_SilentPushMessages(int profileID, DateTime createdDate, bool isSent, int itemID, string moduleName, string messageType)
        {
            // Stores one silent push record; nothing in this method sends it.
            DataAccess.ExecuteNonQuery("INSERT INTO T_SilentPushMessages (Profile_ID, Created_Date, IsSent, Item_ID, Module_Name, Message_Type) VALUES (@profileID, @createdDate, @isSent, @itemID, @moduleName, @messageType)",
                new { profileID, createdDate, isSent, itemID, moduleName, messageType });
        }

        public static void UpdateBusinessProfileLogo(string logoName, int profileID, int userID, int modifiedUserID)
        {
            // Profile and user must both match, so a mismatched pair changes nothing. Modified_By
            // records who made the change.
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_logo_path=@logoName, Modified_By=@modifiedUserID WHERE Profile_ID=@profileID AND User_ID=@userID",
                new { logoName, profileID, userID, modifiedUserID });
        }

        public static void UpdateShortorLongLogo(int userID, bool isShortLogo)
        {
            // Keyed by User_ID, so every profile of that user is switched.
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET IsShortLogo=@isShortLogo WHERE User_ID=@userID", new { userID, isShortLogo });
        }
        #endregion

        #region Invoices
        /// <summary>
        /// The profile's latest subscription order
        /// </summary>
        public static DataTable GetDetailInvoicebyProfileID(int profileID)
        {
            // Orders without a Subscription_Package are skipped. Billable_Amount is aliased to
            // OrderBillable_Amt, the column name used by order lines.
            return DataAccess.GetDataTable("SELECT Order_ID, User_ID, Profile_ID, SubscriptionType_ID, Subscription_Package, Subscription_EndDate, PurchaseOrder_No, Total_Amount, Discount_Amount,"
                + " OneTimeSetup_Fee, Billable_Amount AS OrderBillable_Amt, Created_Date FROM T_Orders WHERE Profile_ID=@profileID AND Subscription_Package IS NOT NULL ORDER BY Order_ID DESC LIMIT 1",
                new { profileID });
        }

        public static DataTable GetOrderIDInvoice(int orderID)
        {
            // DueDateTitle is a constant label column added to the row.
            return DataAccess.GetDataTable("SELECT Order_ID, User_ID, Profile_ID, SubscriptionType_ID, PurchaseOrder_No, Total_Amount, Discount_Amount, Billable_Amount, PaidAmount, Created_Date, 'Due Date' AS DueDateTitle,"
                + " Billing_FirstName, Billing_LastName, Billing_Address1, Billing_Address2, Billing_City, Billing_State, Billing_Zipcode, Billing_Country, Billing_Phone, Billing_Email,"
                + " Card_Number, Card_Type FROM T_Orders WHERE Order_ID=@orderID", new { orderID });
        }

        public static DataTable GetOrderDetailsByOrderID(int orderID)
        {
            // The parent order's Subscription_Period repeats on every line. The aliases rename
            // Item_Type and OrderBillable_Amt.
            return DataAccess.GetDataTable("SELECT d.OrderDetails_ID, d.Order_ID, d.Item_Name, d.Item_Type AS Request_Type, d.Email_Description, d.Quantity, d.Total_Amount, d.Discount_Code, d.Discount_Amount,"
                + " d.OrderBillable_Amt AS Billable_Amount, d.ParentOrderDetailsID, o.Subscription_Period FROM T_OrderDetails d JOIN T_Orders o ON o.Order_ID=d.Order_ID WHERE d.Order_ID=@orderID ORDER BY d.OrderDetails_ID", new { orderID });
        }
        #endregion
    }
}
