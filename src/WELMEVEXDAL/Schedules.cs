/*
 * Manages appointments in T_Schedules and each profile's weekly opening hours in
 * T_BusinessCalendar. Dates and times arrive as strings, are parsed by ToDate and ToTime, and are
 * sent as date-only and time-of-day values so they compare directly with the stored columns. The
 * Manage methods insert when ttype is 1 and update otherwise, returning the new or given ID.
 * Availability checks share the Overlaps fragment, and cancelling or deactivating sets IsActive=0,
 * which drops a row from every check and listing that requires IsActive=1.
 */
using System;
using System.Data;

namespace WELMEVEXDAL
{
    /// <summary>
    /// Appointments between a business profile and its app users, and the business's weekly calendar
    /// </summary>
    public static class Schedules
    {
        /// <summary>
        /// LEFT JOINs keep an appointment in the results even when its profile or user row is
        /// missing; the name columns are then NULL.
        /// </summary>
        private const string AppointmentSelect = "SELECT s.Schedule_ID, s.Privacy, s.Subject, s.User_ID, s.Profile_ID, s.Start_Date, s.End_Date, s.Start_Time, s.End_Time, s.Message,"
            + " s.Business_Accept, s.Consumer_Accept, s.IsActive, s.Schedule_Location, s.Created_Date, p.Profile_name, u.Firstname, u.Lastname, u.Username"
            + " FROM T_Schedules s LEFT JOIN T_Profiles p ON p.Profile_ID=s.Profile_ID LEFT JOIN T_Users u ON u.User_ID=s.User_ID";
        /// <summary>
        /// Two ranges on the same Start_Date clash when each starts before the other ends: existing
        /// 10:00–11:00 clashes with 10:30–11:30 but not with 11:00–12:00, since touching ranges do
        /// not overlap. Only Start_Date is compared, and the fragment begins with AND so it can
        /// follow a WHERE or a JOIN condition.
        /// </summary>
        private const string Overlaps = " AND s.IsActive=1 AND s.Start_Date=@StartDate AND s.Start_Time<@EndTime AND s.End_Time>@StartTime";
        private const string CalendarSelect = "SELECT Calendar_ID, Profile_ID, User_ID, Day_Value, Start_Time, End_Time, Break_Start_Time, Break_End_Time, Business24Hours, IsActive,"
            + " Appointments_Per_Slot, Slot_Duration FROM T_BusinessCalendar";
        private const string CalendarInsert = "INSERT INTO T_BusinessCalendar (Profile_ID, User_ID, Day_Value, Start_Time, End_Time, Break_Start_Time, Break_End_Time, Business24Hours, IsActive, Appointments_Per_Slot, Slot_Duration, Modified_By)"
            + " VALUES (@ProfileID, @UserID, @DayValue, @StartTime, @EndTime, @BreakStart, @BreakEnd, @Business24Hours, @IsActive, @PerSlot, @SlotDuration, @ModifiedBy); SELECT LAST_INSERT_ID();";

        /// <summary>
        /// Convert.ToDateTime parses with the current culture and throws FormatException on text it
        /// cannot read; a null string becomes DateTime.MinValue.
        /// </summary>
        private static DateTime ToDate(string value)
        {
            return Convert.ToDateTime(value).Date;
        }

        /// <summary>
        /// Keeps only the clock time, so "2:30 PM" gives 14:30:00 and a date-only string gives
        /// midnight.
        /// </summary>
        private static TimeSpan ToTime(string value)
        {
            return Convert.ToDateTime(value).TimeOfDay;
        }

        #region Appointments
        public static int ManageScheduleAppointment(string privacy, string subject, int userid, int profileID, string startdate, string enddate, string starthours, string endhours, string message, bool baccept, bool caccept, bool isactive, int schduleID, int ttype, string scheduleLocation, int id)
        {
            var values = new
            {
                Privacy = privacy, Subject = subject, UserID = userid, ProfileID = profileID, StartDate = ToDate(startdate), EndDate = ToDate(enddate),
                StartTime = ToTime(starthours), EndTime = ToTime(endhours), Message = message, BAccept = baccept, CAccept = caccept, IsActive = isactive,
                ScheduleID = schduleID, Location = scheduleLocation, ModifiedBy = id
            };
            // ttype 1 inserts and returns the new ID from LAST_INSERT_ID(); any other value
            // updates row schduleID and returns that ID unchanged, even if no row matched.
            if (ttype == 1)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Schedules (Privacy, Subject, User_ID, Profile_ID, Start_Date, End_Date, Start_Time, End_Time, Message, Business_Accept, Consumer_Accept, IsActive, Schedule_Location, Modified_By)"
                    + " VALUES (@Privacy, @Subject, @UserID, @ProfileID, @StartDate, @EndDate, @StartTime, @EndTime, @Message, @BAccept, @CAccept, @IsActive, @Location, @ModifiedBy); SELECT LAST_INSERT_ID();", values));
            }
            DataAccess.ExecuteNonQuery("UPDATE T_Schedules SET Privacy=@Privacy, Subject=@Subject, User_ID=@UserID, Profile_ID=@ProfileID, Start_Date=@StartDate, End_Date=@EndDate, Start_Time=@StartTime, End_Time=@EndTime,"
                + " Message=@Message, Business_Accept=@BAccept, Consumer_Accept=@CAccept, IsActive=@IsActive, Schedule_Location=@Location, Modified_By=@ModifiedBy WHERE Schedule_ID=@ScheduleID", values);
            return schduleID;
        }

        public static DataTable CheckAppointmentAvailability(string startTime, string endTime, string startDate, int schProfileID)
        {
            // Returns the profile's active appointments clashing with the requested range; an
            // empty table means no appointment is in the way.
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.Profile_ID=@ProfileID" + Overlaps,
                new { ProfileID = schProfileID, StartDate = ToDate(startDate), StartTime = ToTime(startTime), EndTime = ToTime(endTime) });
        }

        public static DataTable CheckAppointmentAvailabilitydetails(string startTime, string endTime, string startDate, int schProfileID)
        {
            // Gives exactly what CheckAppointmentAvailability gives.
            return CheckAppointmentAvailability(startTime, endTime, startDate, schProfileID);
        }

        public static DataTable CheckUserAppointmentAvailability(string startTime, string endTime, string startDate, int schUserID)
        {
            // The same clash test keyed on the consumer, finding clashes at any business.
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.User_ID=@UserID" + Overlaps,
                new { UserID = schUserID, StartDate = ToDate(startDate), StartTime = ToTime(startTime), EndTime = ToTime(endTime) });
        }

        public static DataTable CheckAppointmentslotavailability(int profileId, string startTime, string endTime, string startDate)
        {
            // Overlaps sits in the LEFT JOIN's ON clause rather than WHERE, so a calendar row with
            // no clashing appointment still appears with Booked_Count 0, and COUNT(s.Schedule_ID)
            // counts only matched appointments. Example: Appointments_Per_Slot 3 with two clashing
            // active appointments gives Booked_Count 2 and Available_Count 1. Day_Value must hold
            // day names in the form DAYNAME returns for the date.
            return DataAccess.GetDataTable("SELECT c.Calendar_ID, c.Appointments_Per_Slot, c.Slot_Duration, COUNT(s.Schedule_ID) AS Booked_Count, c.Appointments_Per_Slot-COUNT(s.Schedule_ID) AS Available_Count"
                + " FROM T_BusinessCalendar c LEFT JOIN T_Schedules s ON s.Profile_ID=c.Profile_ID" + Overlaps
                + " WHERE c.Profile_ID=@ProfileID AND c.IsActive=1 AND c.Day_Value=DAYNAME(@StartDate) GROUP BY c.Calendar_ID, c.Appointments_Per_Slot, c.Slot_Duration",
                new { ProfileID = profileId, StartDate = ToDate(startDate), StartTime = ToTime(startTime), EndTime = ToTime(endTime) });
        }

        public static DataTable GetscheduleDetails1(bool top5Flag, int userID)
        {
            // Upcoming means Start_Date on or after the database server's current date, so
            // appointments earlier today are still listed; top5Flag keeps the five earliest.
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.User_ID=@UserID AND s.IsActive=1 AND s.Start_Date>=CURDATE() ORDER BY s.Start_Date, s.Start_Time" + (top5Flag ? " LIMIT 5" : ""),
                new { UserID = userID });
        }

        public static DataTable GetBusinessscheduleCalendar(bool top5Flag, int profileID)
        {
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.Profile_ID=@ProfileID AND s.IsActive=1 AND s.Start_Date>=CURDATE() ORDER BY s.Start_Date, s.Start_Time" + (top5Flag ? " LIMIT 5" : ""),
                new { ProfileID = profileID });
        }

        public static DataTable GetBusinessAppointmentsByDate(int profileID, string startdate, string enddate)
        {
            // BETWEEN includes both end dates; only Start_Date is tested.
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.Profile_ID=@ProfileID AND s.IsActive=1 AND s.Start_Date BETWEEN @StartDate AND @EndDate ORDER BY s.Start_Date, s.Start_Time",
                new { ProfileID = profileID, StartDate = ToDate(startdate), EndDate = ToDate(enddate) });
        }

        public static DataTable GetConsumerAppointmentsByDate(int userID, string startdate, string enddate)
        {
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.User_ID=@UserID AND s.IsActive=1 AND s.Start_Date BETWEEN @StartDate AND @EndDate ORDER BY s.Start_Date, s.Start_Time",
                new { UserID = userID, StartDate = ToDate(startdate), EndDate = ToDate(enddate) });
        }

        public static DataTable GetAllConsumerAppointments(int userID)
        {
            // All active appointments, past ones included.
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.User_ID=@UserID AND s.IsActive=1 ORDER BY s.Start_Date, s.Start_Time", new { UserID = userID });
        }

        public static DataTable GetAllBusinessAppointments(int profileID)
        {
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.Profile_ID=@ProfileID AND s.IsActive=1 ORDER BY s.Start_Date, s.Start_Time", new { ProfileID = profileID });
        }

        public static int AcceptBusinessAppintment(int apptID, int utype, int id)
        {
            // utype 1 sets the business's acceptance and any other value the consumer's; the
            // column name comes only from these two literals. Returns the rows changed, 0 for an
            // unknown ID.
            return DataAccess.ExecuteNonQuery("UPDATE T_Schedules SET " + (utype == 1 ? "Business_Accept" : "Consumer_Accept") + "=1, Modified_By=@ModifiedBy WHERE Schedule_ID=@ScheduleID",
                new { ScheduleID = apptID, ModifiedBy = id });
        }

        public static int DeleteBusinessAppintment(int apptID, int utype, int userID)
        {
            // Cancels by setting IsActive=0 rather than deleting, so GetAppointmentDetailsByID,
            // which ignores IsActive, still finds the row.
            return DataAccess.ExecuteNonQuery("UPDATE T_Schedules SET IsActive=0, Modified_By=@ModifiedBy WHERE Schedule_ID=@ScheduleID",
                new { ScheduleID = apptID, ModifiedBy = userID });
        }

        public static DataTable GetAppointmentDetailsByID(int schID)
        {
            return DataAccess.GetDataTable(AppointmentSelect + " WHERE s.Schedule_ID=@ScheduleID", new { ScheduleID = schID });
        }
        #endregion

        #region Business calendar
        public static int ManageBusinessCalendar(string dayval, int userID, string starttime, string endtime, string bRstarttime, string bRendtime, int profileID, int calendarID, int ttype, bool business24Hours)
        {
            // Fills the fields this overload lacks with fixed values: active, one appointment per
            // slot, slot duration 30, and Modified_By set to the user ID.
            var values = CalendarValues(dayval, userID, starttime, endtime, bRstarttime, bRendtime, profileID, calendarID, business24Hours, true, 1, 30, userID);
            if (ttype == 1)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar(CalendarInsert, values));
            }
            // This update leaves IsActive, Appointments_Per_Slot and Slot_Duration as stored; the
            // Profile_ID condition keeps a calendar ID of another profile from changing, though
            // calendarID is returned either way.
            DataAccess.ExecuteNonQuery("UPDATE T_BusinessCalendar SET Day_Value=@DayValue, User_ID=@UserID, Start_Time=@StartTime, End_Time=@EndTime, Break_Start_Time=@BreakStart, Break_End_Time=@BreakEnd,"
                + " Business24Hours=@Business24Hours, Modified_By=@ModifiedBy WHERE Calendar_ID=@CalendarID AND Profile_ID=@ProfileID", values);
            return calendarID;
        }

        public static int ManageBusinessCalendar1(string dayval, int userID, string starttime, string endtime, string bRstarttime, string bRendtime, int profileID, int calendarID, int ttype, bool business24Hours, bool activeFlag, int appointmentPerSlot, int slotDuration, int id)
        {
            var values = CalendarValues(dayval, userID, starttime, endtime, bRstarttime, bRendtime, profileID, calendarID, business24Hours, activeFlag, appointmentPerSlot, slotDuration, id);
            if (ttype == 1)
            {
                return Convert.ToInt32(DataAccess.ExecuteScalar(CalendarInsert, values));
            }
            // Unlike ManageBusinessCalendar, this update also rewrites IsActive,
            // Appointments_Per_Slot and Slot_Duration.
            DataAccess.ExecuteNonQuery("UPDATE T_BusinessCalendar SET Day_Value=@DayValue, User_ID=@UserID, Start_Time=@StartTime, End_Time=@EndTime, Break_Start_Time=@BreakStart, Break_End_Time=@BreakEnd,"
                + " Business24Hours=@Business24Hours, IsActive=@IsActive, Appointments_Per_Slot=@PerSlot, Slot_Duration=@SlotDuration, Modified_By=@ModifiedBy WHERE Calendar_ID=@CalendarID AND Profile_ID=@ProfileID", values);
            return calendarID;
        }

        /// <summary>
        /// Builds the parameter object both Manage methods share; an empty or null time becomes a
        /// NULL parameter instead of going through ToTime, which would throw on "" and give
        /// midnight for null.
        /// </summary>
        private static object CalendarValues(string dayval, int userID, string starttime, string endtime, string bRstarttime, string bRendtime, int profileID, int calendarID, bool business24Hours, bool activeFlag, int appointmentPerSlot, int slotDuration, int id)
        {
            return new
            {
                DayValue = dayval, UserID = userID, ProfileID = profileID, CalendarID = calendarID, Business24Hours = business24Hours, IsActive = activeFlag,
                StartTime = string.IsNullOrEmpty(starttime) ? (TimeSpan?)null : ToTime(starttime), EndTime = string.IsNullOrEmpty(endtime) ? (TimeSpan?)null : ToTime(endtime),
                BreakStart = string.IsNullOrEmpty(bRstarttime) ? (TimeSpan?)null : ToTime(bRstarttime), BreakEnd = string.IsNullOrEmpty(bRendtime) ? (TimeSpan?)null : ToTime(bRendtime),
                PerSlot = appointmentPerSlot, SlotDuration = slotDuration, ModifiedBy = id
            };
        }

        public static DataTable CheckBusinessCalendar(string dayval, string starttime, string endtime, int profileID)
        {
            // A row comes back when that weekday is active and either open 24 hours or the
            // requested range lies within Start_Time to End_Time without overlapping the break;
            // IFNULL(…, 0) treats a row without break times as having no clash. Example: open
            // 09:00–17:00 with break 12:00–13:00, a request for 12:30–13:30 gives no row,
            // 13:00–14:00 gives the row.
            return DataAccess.GetDataTable(CalendarSelect + " WHERE Profile_ID=@ProfileID AND Day_Value=@DayValue AND IsActive=1"
                + " AND (Business24Hours=1 OR (Start_Time<=@StartTime AND End_Time>=@EndTime AND NOT (IFNULL(Break_Start_Time<@EndTime AND Break_End_Time>@StartTime, 0))))",
                new { ProfileID = profileID, DayValue = dayval, StartTime = ToTime(starttime), EndTime = ToTime(endtime) });
        }

        public static DataTable GetBusinessCalendarDetails(int profileID)
        {
            // Only active weekdays; GetAllBusinessCalendarDetails also returns inactive ones.
            return DataAccess.GetDataTable(CalendarSelect + " WHERE Profile_ID=@ProfileID AND IsActive=1 ORDER BY Calendar_ID", new { ProfileID = profileID });
        }

        public static DataTable GetAllBusinessCalendarDetails(int profileID)
        {
            return DataAccess.GetDataTable(CalendarSelect + " WHERE Profile_ID=@ProfileID ORDER BY Calendar_ID", new { ProfileID = profileID });
        }

        public static int UpdateBusinessCalendarStatus(int cID, int profileID, bool activeFlag, int id)
        {
            // Returns the rows changed; 0 when the calendar ID does not belong to the profile.
            return DataAccess.ExecuteNonQuery("UPDATE T_BusinessCalendar SET IsActive=@IsActive, Modified_By=@ModifiedBy WHERE Calendar_ID=@CalendarID AND Profile_ID=@ProfileID",
                new { CalendarID = cID, ProfileID = profileID, IsActive = activeFlag, ModifiedBy = id });
        }

        public static int DeleteManageCalendar(int profileID)
        {
            // Removes every calendar row of the profile outright, unlike the IsActive switch
            // above, and returns how many went.
            return DataAccess.ExecuteNonQuery("DELETE FROM T_BusinessCalendar WHERE Profile_ID=@ProfileID", new { ProfileID = profileID });
        }
        #endregion
    }
}
