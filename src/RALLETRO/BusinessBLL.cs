using System;
using System.Data;

namespace RALLETRO
{
    public class BusinessBLL
    {
        public DataTable GetDetailInvoicebyProfileID(int profileID)
        {
            return WELMEVEXDAL.BusinessDAL.GetDetailInvoicebyProfileID(profileID);
        }

        public DataTable GetProfileDetailsByProfileID(int profileID)
        {
            return WELMEVEXDAL.BusinessDAL.GetProfileDetailsByProfileID(profileID);
        }

        public DataTable GetUserDetailsByUserID(int userID)
        {
            return WELMEVEXDAL.BusinessDAL.GetUserDetailsByUserID(userID);
        }

        public DataTable GetOrderIDInvoice(int orderID)
        {
            return WELMEVEXDAL.BusinessDAL.GetOrderIDInvoice(orderID);
        }

        public DataTable GetOrderDetailsByOrderID(int orderID)
        {
            return WELMEVEXDAL.BusinessDAL.GetOrderDetailsByOrderID(orderID);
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
            WELMEVEXDAL.BusinessDAL.UpdateBusinessProfileLogo(logoName, profileID, userID, modifiedUserID);
        }

        public void UpdateShortorLongLogo(int userID, bool isShortLogo)
        {
            WELMEVEXDAL.BusinessDAL.UpdateShortorLongLogo(userID, isShortLogo);
        }

        public DataTable GetStoreDetailsById(int userID)
        {
            throw new NotImplementedException();
        }
    }
}
