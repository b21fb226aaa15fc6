/*
 * Records an e-mail campaign for a content item: Insert stores the scheduled e-mail and then one
 * history row per recipient address, and RecipientCounts is a SELECT fragment that sums those
 * history rows into delivery counts.
 */
using System;

namespace WELMEVEXDAL
{
    /// <summary>
    /// The e-mail campaigns that bulletins and add-on items share: a scheduled e-mail and one history row per recipient
    /// </summary>
    internal static class ScheduledEmails
    {
        /// <summary>
        /// Expects T_ScheduleHistory under alias h in a grouped query; COUNT skips the NULL IDs a
        /// LEFT JOIN leaves, and IFNULL turns the NULL sums of an empty group into 0.
        /// </summary>
        public const string RecipientCounts = "COUNT(h.SchHis_ID) AS Sent_Count, IFNULL(SUM(h.IsOpened), 0) AS Opened_Count, IFNULL(SUM(h.IsBounced), 0) AS Bounced_Count,"
            + " IFNULL(SUM(h.IsUnsubscribed), 0) AS OptOut_Count";

        public static int Insert(string contentType, int contentID, int SenderProfileID, int SenderUserID, string SchduleEventSubject, string ReceiverEmailID,
            DateTime SendingDate, DateTime ScheduleDate, int SentFlag, bool IsToday, string GroupID, bool ContactusChecked, string ShareBulletin,
            int ID, int verticalID, bool storeLinksChecked)
        {
            int scheduleID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_ScheduledEmails (Content_Type, Content_ID, Sender_ProfileID, Sender_UserID, Subject, Receiver_EmailIDs, Group_IDs, Sending_Date,"
                + " Schedule_Date, Sent_Flag, IsToday, Contactus_Checked, Store_Links_Checked, Share_Bulletin, Vertical_ID, Created_User) VALUES (@ContentType, @contentID, @SenderProfileID, @SenderUserID,"
                + " @SchduleEventSubject, @ReceiverEmailID, @GroupID, @SendingDate, @ScheduleDate, @SentFlag, @IsToday, @ContactusChecked, @storeLinksChecked, @ShareBulletin, @verticalID, @ID); SELECT LAST_INSERT_ID();",
                new { ContentType = contentType, contentID, SenderProfileID, SenderUserID, SchduleEventSubject, ReceiverEmailID, SendingDate, ScheduleDate, SentFlag, IsToday, GroupID, ContactusChecked, ShareBulletin, ID, verticalID, storeLinksChecked }));
            // Addresses are split on commas, empty pieces dropped and each trimmed, so "a, b"
            // gives history rows "a" and "b".
            foreach (string email in ReceiverEmailID.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Sent_Date is filled only when SentFlag is 1; otherwise it stays NULL for the
                // pending send.
                DataAccess.ExecuteNonQuery("INSERT INTO T_ScheduleHistory (Schedule_ID, User_ID, Email, Sent_Date) VALUES (@scheduleID, @SenderUserID, @Email, IF(@SentFlag=1, @SendingDate, NULL))",
                    new { scheduleID, SenderUserID, Email = email.Trim(), SentFlag, SendingDate });
            }
            return scheduleID;
        }
    }
}
