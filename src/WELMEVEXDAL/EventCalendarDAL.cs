/*
 * Reads event rows and keeps one auto-share record per content item, media type and user, each
 * method running one parameterized command through DataAccess.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class EventCalendarDAL
    {
        public static void InsertUpdateAutoShareDetails(string contentType, int contentID, int send_Status, DateTime send_Date,
            string media_Type, int userID, int createdUserId, string contentTitle)
        {
            // Upsert in two statements on one connection: the UPDATE changes the matching row if
            // there is one, and the INSERT … FROM DUAL adds it only when none exists, so a repeat
            // call updates rather than duplicates.
            DataAccess.ExecuteNonQuery("UPDATE T_AutoShareDetails SET Content_Title=@contentTitle, Send_Status=@send_Status, Send_Date=@send_Date, Created_User_ID=@createdUserId"
                + " WHERE Content_Type=@contentType AND Content_ID=@contentID AND Media_Type=@media_Type AND User_ID=@userID;"
                + " INSERT INTO T_AutoShareDetails (Content_Type, Content_ID, Content_Title, Send_Status, Send_Date, Media_Type, User_ID, Created_User_ID)"
                + " SELECT @contentType, @contentID, @contentTitle, @send_Status, @send_Date, @media_Type, @userID, @createdUserId FROM DUAL WHERE NOT EXISTS"
                + " (SELECT 1 FROM T_AutoShareDetails WHERE Content_Type=@contentType AND Content_ID=@contentID AND Media_Type=@media_Type AND User_ID=@userID)",
                new { contentType, contentID, send_Status, send_Date, media_Type, userID, createdUserId, contentTitle });
        }

        public static void UpdateSentFlag(int contentId, int flag, int existingFlag, string contentType)
        {
            // Changes Sent_Flag only on rows still holding existingFlag, across every media type
            // and user of the content; rows already at another flag are left alone.
            DataAccess.ExecuteNonQuery("UPDATE T_AutoShareDetails SET Sent_Flag=@flag WHERE Content_ID=@contentId AND Content_Type=@contentType AND Sent_Flag=@existingFlag",
                new { contentId, flag, existingFlag, contentType });
        }

        public static DataTable GetCalendarEventDetails(int eventID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Events WHERE EventId=@eventID", new { eventID });
        }

        /// <summary>
        /// The profile's published events that fall in the month of the given date
        /// </summary>
        public static DataTable GetAllEventsByProfileIdandSelectedMonth(int pProfileID, string pDateTime)
        {
            // Parsed with the current culture; the day of the month is ignored, only year and
            // month are used.
            DateTime day = Convert.ToDateTime(pDateTime);
            // An event is kept when it starts before next month's first day and ends, or starts if
            // it has no end date, on or after this month's first day; a date in March thus
            // includes an event running from February 20 to March 2.
            return DataAccess.GetDataTable("SELECT EventId, Profile_ID, EventTitle, EventDesc, EventStartDate, EventEndDate FROM T_Events WHERE Profile_ID=@pProfileID AND IsPublished=1 AND IsDeleted=0"
                + " AND EventStartDate<DATE_ADD(@monthStart, INTERVAL 1 MONTH) AND IFNULL(EventEndDate, EventStartDate)>=@monthStart ORDER BY EventStartDate, EventId",
                new { pProfileID, monthStart = new DateTime(day.Year, day.Month, 1) });
        }
    }
}
