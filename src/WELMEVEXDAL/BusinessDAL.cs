using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class BusinessDAL
    {
        #region Sales commission
        public static DataTable GetPurchageOrderDetails(int userID, int purchaseOrderID)
        {
            return DataAccess.GetDataTable("SELECT o.Order_ID, o.SalesPersonID, o.Created_Date, d.OrderDetails_ID, d.Item_Name, d.Total_Amount, d.OrderBillable_Amt FROM T_Orders o"
                + " JOIN T_OrderDetails d ON d.Order_ID=o.Order_ID WHERE o.User_ID=@userID AND o.Order_ID=@purchaseOrderID ORDER BY d.OrderDetails_ID", new { userID, purchaseOrderID });
        }

        public static DataTable GetSalesPersonCommission(int salesPersonID)
        {
            return DataAccess.GetDataTable("SELECT s.SalePerson_ID, s.Name, s.Manager_ID, s.Percentage, c.Percentage AS CPercentage, s.IsActive, s.Effected_Date FROM T_SalesPersons s"
                + " LEFT JOIN T_Commissions c ON c.Commission_ID=s.Commission_ID WHERE s.SalePerson_ID=@salesPersonID", new { salesPersonID });
        }

        public static void AddSalesReport(int orderID, decimal totalAmt, decimal purchaseAmt, int salesPersonID, decimal commsAmt, int userID, DateTime transactionDate, int percentage)
        {
            DataAccess.ExecuteNonQuery("INSERT INTO T_SalesReports (Order_ID, Total_Amount, Purchase_Amount, SalePerson_ID, Commission_Amount, User_ID, Transaction_Date, Percentage)"
                + " VALUES (@orderID, @totalAmt, @purchaseAmt, @salesPersonID, @commsAmt, @userID, @transactionDate, @percentage)",
                new { orderID, totalAmt, purchaseAmt, salesPersonID, commsAmt, userID, transactionDate, percentage });
        }
        #endregion

        #region Profiles, tabs and app stores
        public static DataTable GetProfileDetailsByProfileID(int profileID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Profiles WHERE Profile_ID=@profileID", new { profileID });
        }

        public static DataTable GetUserDetailsByUserID(int userID)
        {
            return DataAccess.GetDataTable("SELECT User_ID, Username, Firstname, Lastname, User_email, Mobile_Number, User_address1, user_city, user_state, user_zipcode, user_country, Vertical"
                + " FROM T_Users WHERE User_ID=@userID", new { userID });
        }

        public static DataTable GetuserdetailsByProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetTabDetailsByModule(string moduleName, int bulletinID, int userID)
        {
            throw new NotImplementedException();
        }

        public static bool CheckModuleDisplayOnOff(int pUserID, string pButtonType, int pUserModuleID)
        {
            throw new NotImplementedException();
        }

        public static string CheckModuleDisplayType(int pUserID, string pButtonType, int UserModuleID)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetAppStoresLinks(int profileId)
        {
            throw new NotImplementedException();
        }

        public static void UpdateBusinessProfileLogo(string logoName, int profileID, int userID, int modifiedUserID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET Profile_logo_path=@logoName, Modified_By=@modifiedUserID WHERE Profile_ID=@profileID AND User_ID=@userID",
                new { logoName, profileID, userID, modifiedUserID });
        }

        public static void UpdateShortorLongLogo(int userID, bool isShortLogo)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_Profiles SET IsShortLogo=@isShortLogo WHERE User_ID=@userID", new { userID, isShortLogo });
        }

        public static DataTable GetMobileAppSetting(int userID)
        {
            return DataAccess.GetDataTable("SELECT User_ID, M_SettingValue, Modified_Date FROM T_MobileAppSettings WHERE User_ID=@userID", new { userID });
        }
        #endregion

        #region Invoices
        /// <summary>
        /// The profile's latest subscription order
        /// </summary>
        public static DataTable GetDetailInvoicebyProfileID(int profileID)
        {
            return DataAccess.GetDataTable("SELECT Order_ID, User_ID, Profile_ID, SubscriptionType_ID, Subscription_Package, Subscription_EndDate, PurchaseOrder_No, Total_Amount, Discount_Amount,"
                + " OneTimeSetup_Fee, Billable_Amount AS OrderBillable_Amt, Created_Date FROM T_Orders WHERE Profile_ID=@profileID AND Subscription_Package IS NOT NULL ORDER BY Order_ID DESC LIMIT 1",
                new { profileID });
        }

        public static DataTable GetOrderIDInvoice(int orderID)
        {
            return DataAccess.GetDataTable("SELECT Order_ID, User_ID, Profile_ID, SubscriptionType_ID, PurchaseOrder_No, Total_Amount, Discount_Amount, Billable_Amount, PaidAmount, Created_Date, 'Due Date' AS DueDateTitle,"
                + " Billing_FirstName, Billing_LastName, Billing_Address1, Billing_Address2, Billing_City, Billing_State, Billing_Zipcode, Billing_Country, Billing_Phone, Billing_Email"
                + " FROM T_Orders WHERE Order_ID=@orderID", new { orderID });
        }

        public static DataTable GetOrderDetailsByOrderID(int orderID)
        {
            return DataAccess.GetDataTable("SELECT OrderDetails_ID, Order_ID, Item_Name, Email_Description, Quantity, Total_Amount, Discount_Code, Discount_Amount, OrderBillable_Amt AS Billable_Amount, ParentOrderDetailsID"
                + " FROM T_OrderDetails WHERE Order_ID=@orderID ORDER BY OrderDetails_ID", new { orderID });
        }
        #endregion
    }
}
