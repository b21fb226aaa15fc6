using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class EventCalendarDAL
    {
        public static void InsertUpdateAutoShareDetails(string contentType, int contentID, int send_Status, DateTime send_Date,
            string media_Type, int userID, int createdUserId, string contentTitle)
        {
            throw new NotImplementedException();
        }

        public static void UpdateSentFlag(int contentId, int flag, int existingFlag, string contentType)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetCalendarEventDetails(int eventID)
        {
            return DataAccess.GetDataTable("SELECT * FROM T_Events WHERE EventId=@eventID", new { eventID });
        }

        #region Issue D
        /// <summary>
        /// The profile's published events that fall in the month of the given date
        /// </summary>
        public static DataTable GetAllEventsByProfileIdandSelectedMonth(int pProfileID, string pDateTime)
        {
            DateTime day = Convert.ToDateTime(pDateTime);
            return DataAccess.GetDataTable("SELECT EventId, Profile_ID, EventTitle, EventDesc, EventStartDate, EventEndDate FROM T_Events WHERE Profile_ID=@pProfileID AND IsPublished=1 AND IsDeleted=0"
                + " AND EventStartDate<DATE_ADD(@monthStart, INTERVAL 1 MONTH) AND IFNULL(EventEndDate, EventStartDate)>=@monthStart ORDER BY EventStartDate, EventId",
                new { pProfileID, monthStart = new DateTime(day.Year, day.Month, 1) });
        }
        #endregion
    }
}
