/*
 * Stores a profile's SMS messages, picks recipients from contact groups, logs each notification
 * and weighs SMS add-on purchases against messages sent. Deletion is soft: rows get IsDeleted=1
 * and drop out of the listing and detail queries.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class SMSDAL
    {
        /// <summary>
        /// Order lines with this Item_Type count as SMS add-on purchases in GetAllSMSCount and
        /// CheckPurchaseSMSExists.
        /// </summary>
        private const int SMSAddOns = (int)RALLETRO.RequestCustomFormTypes.SMSAddOns;

        public static DataTable GetManageSMS(int pProfileID)
        {
            // Newest first; SMS_ID breaks ties between equal Created_Date values.
            return DataAccess.GetDataTable("SELECT SMS_ID, Message, User_ID, Profile_ID, Mobile_Numbers, Created_Date FROM T_SMS WHERE Profile_ID=@ProfileID AND IsDeleted=0 ORDER BY Created_Date DESC, SMS_ID DESC",
                new { ProfileID = pProfileID });
        }

        public static int InsertSMSDetails(string pMessage, int pUserID, int pProfileID, string pMobileNumbers)
        {
            // Both statements run on one connection, so LAST_INSERT_ID() returns the ID of this
            // new row.
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SMS (Message, User_ID, Profile_ID, Mobile_Numbers) VALUES (@Message, @UserID, @ProfileID, @MobileNumbers); SELECT LAST_INSERT_ID();",
                new { Message = pMessage, UserID = pUserID, ProfileID = pProfileID, MobileNumbers = pMobileNumbers }));
        }

        public static void DeleteSMS(int pSMSID)
        {
            DataAccess.ExecuteNonQuery("UPDATE T_SMS SET IsDeleted=1 WHERE SMS_ID=@SMSID", new { SMSID = pSMSID });
        }

        public static DataTable GetSMSDetailsBySMSID(int pSMSID)
        {
            return DataAccess.GetDataTable("SELECT SMS_ID, Message, User_ID, Profile_ID, Mobile_Numbers, Created_Date FROM T_SMS WHERE SMS_ID=@SMSID AND IsDeleted=0",
                new { SMSID = pSMSID });
        }

        public static DataTable GetGroupsByUserID(int UserID, bool IsPrivateModule)
        {
            return DataAccess.GetDataTable("SELECT ContactGroup_ID, GroupName, Group_Type FROM T_ContactGroups WHERE User_ID=@UserID AND IsPrivateModule=@IsPrivateModule AND IsActive=1 AND IsDeleted=0 ORDER BY GroupName",
                new { UserID, IsPrivateModule });
        }

        public static DataTable GetContactsByContactGroupID(string ContactGroupIDs, int UserID, bool checkflag)
        {
            // ContactGroupIDs is a comma-separated list; spaces are stripped so "3, 7" still
            // matches groups 3 and 7 through FIND_IN_SET. A contact in several chosen groups
            // appears once, with the lowest of those group IDs; with checkflag set, contacts
            // lacking a mobile number are left out. An empty or null list matches no contact.
            return DataAccess.GetDataTable("SELECT c.Contact_ID, MIN(a.ContactGroup_ID) AS ContactGroup_ID, c.FirstName, c.LastName, c.Email, c.Mobile_Number FROM T_Contacts c"
                + " JOIN T_ContactGroupAssignments a ON a.Contact_ID=c.Contact_ID AND FIND_IN_SET(a.ContactGroup_ID, REPLACE(@ContactGroupIDs, ' ', ''))"
                + " WHERE c.User_ID=@UserID AND c.IsActive=1 AND (@checkflag=0 OR IFNULL(c.Mobile_Number, '')<>'')"
                + " GROUP BY c.Contact_ID, c.FirstName, c.LastName, c.Email, c.Mobile_Number ORDER BY c.FirstName, c.LastName",
                new { ContactGroupIDs, UserID, checkflag });
        }

        public static int AddSMSNotification(string pushMessage, int ContactID, int GroupID, int pushID, DateTime dtSentDate, int ProfileID, int sentFlag)
        {
            return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_SMSNotifications (Message, Contact_ID, ContactGroup_ID, Push_ID, Sent_Date, Profile_ID, Sent_Flag) VALUES (@pushMessage, @ContactID, @GroupID, @pushID, @dtSentDate, @ProfileID, @sentFlag); SELECT LAST_INSERT_ID();",
                new { pushMessage, ContactID, GroupID, pushID, dtSentDate, ProfileID, sentFlag }));
        }

        public static DataTable GetAllSMSCount(int ProfileID)
        {
            // One row with two counts: Purchased_Count sums the quantities of the profile's add-on
            // order lines (0 with none), and Sent_Count counts every T_SMS row of the profile,
            // soft-deleted ones included.
            return DataAccess.GetDataTable("SELECT (SELECT IFNULL(SUM(d.Quantity), 0) FROM T_OrderDetails d JOIN T_Orders o ON o.Order_ID=d.Order_ID WHERE o.Profile_ID=@ProfileID AND d.Item_Type=@SMSAddOns) AS Purchased_Count,"
                + " (SELECT COUNT(*) FROM T_SMS WHERE Profile_ID=@ProfileID) AS Sent_Count",
                new { ProfileID, SMSAddOns });
        }

        public static bool CheckPurchaseSMSExists(int ProfileID)
        {
            // True once any add-on order line exists, whatever its quantity.
            return Convert.ToInt32(DataAccess.ExecuteScalar("SELECT COUNT(*) FROM T_OrderDetails d JOIN T_Orders o ON o.Order_ID=d.Order_ID WHERE o.Profile_ID=@ProfileID AND d.Item_Type=@SMSAddOns",
                new { ProfileID, SMSAddOns })) > 0;
        }
    }
}
