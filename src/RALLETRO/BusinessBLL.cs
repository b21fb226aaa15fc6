using System;
using System.Data;

namespace RALLETRO
{
    public class BusinessBLL
    {
        public DataTable GetDetailInvoicebyProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetProfileDetailsByProfileID(int profileID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetUserDetailsByUserID(int userID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetOrderIDInvoice(int orderID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetOrderDetailsByOrderID(int orderID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAllPublishersofItem(int userID, string typeName, int bulletinID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetAllApproveRejectCCUsers(int pUserID, int bulletinID, string typeName, int assocUser)
        {
            throw new NotImplementedException();
        }

        public DataTable GetUserDtlsByUserID(int userID)
        {
            throw new NotImplementedException();
        }

        public void UpdateBusinessProfileLogo(string logoName, int profileID, int userID, int modifiedUserID)
        {
            throw new NotImplementedException();
        }

        public void UpdateShortorLongLogo(int userID, bool isShortLogo)
        {
            throw new NotImplementedException();
        }

        public DataTable GetStoreDetailsById(int userID)
        {
            throw new NotImplementedException();
        }

        #region Issue D
        public DataTable GetManageButtonsByProfileID(int pProfileID)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMobileAppAlerts(bool isRead, int userid, string searchText, int id)
        {
            throw new NotImplementedException();
        }

        public DataTable GetMobileTips(bool isRead, int userid, string searchText, int id)
        {
            throw new NotImplementedException();
        }

        public void Insert_SilentPushMessages(int profileID, DateTime createdDate, bool isSent, int itemID, string moduleName, string messageType)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
