#region Using Directives
using System;
using System.Data;
using System.Collections.Generic;
using WELMEVEXDAL;
#endregion

namespace RALLETRO
{

    /// <summary>
    /// Represent main activies of sms
    /// </summary>
    public  class SMSBLL
    {
        #region GetManageSMS()
        /// <summary>
        /// Get details of sms which is already sent
        /// </summary>
        /// <param name="pProfileID">Represents a uniq id associated with a domain.Params type is int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetManageSMS(int pProfileID)
        {
            // SMSBLL has no fields; every method forwards its arguments unchanged to SMSDAL, so
            // any instance behaves the same.
            return SMSDAL.GetManageSMS(pProfileID);
        }
        #endregion GetManageSMS

        #region InsertSMSDetails()
        /// <summary>
        /// Insert sms details
        /// </summary>
        /// <param name="pMessage">Represents sms message.Params is of type string</param>
        /// <param name="pUserID">Represents an uniq id to identify a user in the database.params type is int</param>
        /// <param name="pProfileID">Represents an uniq id to identify a domain in the database.params type is int</param>
        /// <param name="pMobileNumbers">Represents a mesage will be send to respective mobile number.params type is string</param>
        /// <returns>Returns an integer</returns>
        public int InsertSMSDetails(string pMessage,
                                   int pUserID,
                                   int pProfileID,
                                   string pMobileNumbers)
        {
            // pMobileNumbers arrives as one string; no splitting or number validation happens
            // here.
            return SMSDAL.InsertSMSDetails(pMessage,pUserID,pProfileID,pMobileNumbers);
        }
        #endregion InsertSMSDetails
        

        #region DeleteSMS()
        /// <summary>
        /// Delete send sms details
        /// </summary>
        /// <param name="pSMSID">Represents sms details id of sms.paprams type is int</param>
        public void DeleteSMS(int pSMSID)
        {
            // No return value, so a missing pSMSID is not reported here.
            SMSDAL.DeleteSMS(pSMSID);
        }
        #endregion DeleteSMS

        #region  GetSMSDetailsBySMSID()
        /// <summary>
        /// Get details of sms
        /// </summary>
        /// <param name="pSMSID">Represents an id of sms.params type is int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetSMSDetailsBySMSID(int  pSMSID)
        {
            return SMSDAL.GetSMSDetailsBySMSID(pSMSID);
        }
        #endregion GetSMSDetailsBySMSID

        #region GetGroupsByUserID
        /// <summary>
        /// Get the List of groups for a user
        /// </summary>
        /// <param name="UserID">Represents an uniq id of a user.params type is int</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetGroupsByUserID(int UserID,bool IsPrivateModule)
        {
            // IsPrivateModule is forwarded alongside the user id without interpretation.
            return SMSDAL.GetGroupsByUserID(UserID,IsPrivateModule);
        }
        #endregion GetGroupsByUserID

        #region "GetContactsByContactGroupID"
        /// <summary>
        /// Get contact details by ContactgroupID
        /// </summary>
        /// <param name="ContactGroupIDs">Represents a uniq id associated with a contact.params type is string</param>
        /// <param name="UserID">Represents an uniq id of a user.params type is int</param>
        /// <param name="checkflag">Represents a flag to check contact eligibility to send an sms.params type is bool</param>
        /// <returns>Returns datatable</returns>
        public DataTable GetContactsByContactGroupID(string ContactGroupIDs, int UserID, bool checkflag)
        {
            // ContactGroupIDs is one string holding the ids; checkflag passes straight through.
            return SMSDAL.GetContactsByContactGroupID(ContactGroupIDs, UserID, checkflag);
        }
        #endregion GetContactsByContactGroupID

        #region "AddSMSNotification"
        /// <summary>
        /// Add an sms notification
        /// </summary>
        /// <param name="pushMessage">Represents push notification message</param>
        /// <param name="ContactID">Represents an uniq id associated with a contact</param>
        /// <param name="GroupID">Represents an uniq id associated with a group</param>
        /// <param name="pushID">Represents an uniq id associated with a sms</param>
        /// <param name="dtSentDate">Represents sms sent date</param>
        /// <param name="ProfileID">Represents a uniq id associated with a domain</param>
        /// <param name="sentFlag">Represents sms sent flag</param>
        /// <returns>Returns an integer</returns>
        public int AddSMSNotification(string pushMessage, int ContactID, int GroupID, int pushID, DateTime dtSentDate, int ProfileID, int sentFlag)
        {
           // Seven positional arguments with several adjacent ints; a swap compiles silently, so
           // the order must match SMSDAL.AddSMSNotification.
           return SMSDAL.AddSMSNotification(pushMessage, ContactID, GroupID, pushID, dtSentDate, ProfileID, sentFlag);
        }
        #endregion "AddSMSNotification"

        #region GetAllSMSCount
        /// <summary>
        /// Gets all SMS count of particular Profile
        /// </summary>
        /// <param name="ProfileID"></param>
        /// <returns></returns>
        public DataTable GetAllSMSCount(int ProfileID)
        {
            return SMSDAL.GetAllSMSCount(ProfileID);
        }
        #endregion

        #region CheckPurchaseSMSExists
        /// <summary>
        /// Checks whether any SMS has been purchased for this domain
        /// </summary>
        /// <param name="ProfileID"></param>
        /// <returns></returns>
        public bool CheckPurchaseSMSExists(int ProfileID)
        {
            // Returns the data layer's bool directly, with no caching.
            return SMSDAL.CheckPurchaseSMSExists(ProfileID);
        }
        #endregion
    }
}
