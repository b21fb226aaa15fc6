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
        public static DataTable GetAllEventsByProfileIdandSelectedMonth(int pProfileID, string pDateTime)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
