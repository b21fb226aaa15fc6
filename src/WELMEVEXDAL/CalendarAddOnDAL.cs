/*
 * Fetches one calendar add-on item by its CalendarEvent_ID through DataAccess, returning a
 * DataTable that is empty when the id matches no row.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class CalendarAddOnDAL
    {
        public static DataTable GetCalendarAddOnDetails(int calendarEventID)
        {
            return DataAccess.GetDataTable("SELECT CalendarEvent_ID, UserModule_ID, Profile_ID, User_ID, EventTitle, EventDesc, EventStartDate, EventEndDate, Created_Date FROM T_CalendarAddOnItems"
                + " WHERE CalendarEvent_ID=@calendarEventID", new { calendarEventID });
        }
    }
}
