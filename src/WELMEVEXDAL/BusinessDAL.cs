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
            throw new NotImplementedException();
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
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_UserCustomModules WHERE User_ID=@pUserID AND ButtonType=@pButtonType"
                + " AND (@pUserModuleID=0 OR UserModule_ID=@pUserModuleID) AND IsActive=1 AND IsVisible=1", new { pUserID, pButtonType, pUserModuleID })) > 0;
        }

        public static string CheckModuleDisplayType(int pUserID, string pButtonType, int UserModuleID)
        {
            return Convert.ToString(DataAccess.ExecuteScalar("SELECT s.Display_Order_Type FROM T_ModuleDisplaySettings s JOIN T_Profiles p ON p.Profile_ID=s.Profile_ID"
                + " WHERE p.User_ID=@pUserID AND s.Button_Type=@pButtonType AND s.UserModule_ID=@UserModuleID", new { pUserID, pButtonType, UserModuleID }));
        }

        public static DataTable GetAppStoresLinks(int profileId)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
