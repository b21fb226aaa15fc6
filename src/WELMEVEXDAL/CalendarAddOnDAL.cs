using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class CalendarAddOnDAL
    {
        public static DataTable GetCalendarAddOnDetails(int calendarAddOnID)
        {
            throw new NotImplementedException();
        }
    }
}
