/*
 * Gives callers an instance-based front over the static BusinessDAL: each method passes its
 * arguments unchanged and in the same order to a BusinessDAL method, mostly of the same name, and
 * returns its table, or nothing for the updates and the insert. The class keeps no fields, so
 * instances are interchangeable and every query, filter and write happens in BusinessDAL.
 */
using System;
using System.Data;
using WELMEVEXDAL;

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
            return BusinessDAL.GetProfileDetailsByProfileID(profileID);
        }

        public DataTable GetUserDetailsByUserID(int userID)
        {
            return BusinessDAL.GetUserDetailsByUserID(userID);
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
            return BusinessDAL.GetAllPublishersofItem(userID, typeName, bulletinID);
        }

        public DataTable GetAllApproveRejectCCUsers(int pUserID, int bulletinID, string typeName, int assocUser)
        {
            return BusinessDAL.GetAllApproveRejectCCUsers(pUserID, bulletinID, typeName, assocUser);
        }

        /// <summary>
        /// Calls the same DAL method as GetUserDetailsByUserID above, so the two return the same
        /// table for a given user ID.
        /// </summary>
        public DataTable GetUserDtlsByUserID(int userID)
        {
            return BusinessDAL.GetUserDetailsByUserID(userID);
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
            return BusinessDAL.GetStoreDetailsById(userID);
        }

        #region App buttons, messages and push
        public DataTable GetManageButtonsByProfileID(int pProfileID)
        {
            return BusinessDAL.GetManageButtonsByProfileID(pProfileID);
        }

        /// <summary>
        /// isRead, searchText and id pass through untouched; this layer adds no defaults or checks,
        /// so a null searchText reaches the DAL as null.
        /// </summary>
        public DataTable GetMobileAppAlerts(bool isRead, int userid, string searchText, int id)
        {
            return BusinessDAL.GetMobileAppAlerts(isRead, userid, searchText, id);
        }

        /// <summary>
        /// Same argument shape as GetMobileAppAlerts, forwarded the same way.
        /// </summary>
        public DataTable GetMobileTips(bool isRead, int userid, string searchText, int id)
        {
            return BusinessDAL.GetMobileTips(isRead, userid, searchText, id);
        }

        /// <summary>
        /// createdDate comes from the caller rather than the clock, so the stored time is whatever
        /// the caller supplies.
        /// </summary>
        public void Insert_SilentPushMessages(int profileID, DateTime createdDate, bool isSent, int itemID, string moduleName, string messageType)
        {
            BusinessDAL.Insert_SilentPushMessages(profileID, createdDate, isSent, itemID, moduleName, messageType);
        }
        #endregion
    }
}
