/*
 * Exposes scheduling and business-calendar operations as instance methods, each passing its
 * arguments unchanged and in the same order to the like-named static method on
 * WELMEVEXDAL.Schedules and returning that DataTable or int as is. The class has no fields, so
 * calls need no set order and all instances behave alike. Dates and times arrive as strings, and
 * nothing here parses or range-checks them.
 */
using System.Data;
using System.Data.SqlClient;
namespace RALLETRO
{
    public class Schedules
    {
        /// <summary>
        /// The constructor sets nothing because the methods only forward to static calls.
        /// </summary>
        public Schedules()
        { }
        public DataTable CheckAppointmentAvailabilitydetails(string startTime, string endTime, string startDate, int schProfileID)
        {
            // The full qualifier is needed because this class is also named Schedules, and an
            // unqualified Schedules here would bind to this class, whose methods are instance
            // members.
            return WELMEVEXDAL.Schedules.CheckAppointmentAvailabilitydetails(startTime, endTime, startDate, schProfileID);
        }
        public DataTable GetscheduleDetails1(bool top5Flag, int userID)
        {
            return WELMEVEXDAL.Schedules.GetscheduleDetails1(top5Flag, userID);
        }
        public DataTable GetBusinessscheduleCalendar(bool top5Flag, int profileID)
        {
            return WELMEVEXDAL.Schedules.GetBusinessscheduleCalendar(top5Flag, profileID);
        }
        /// <summary>
        /// All sixteen arguments are forwarded by position and many share a type, so swapping, say,
        /// startdate with starthours still compiles but passes the wrong value on; keep both sides
        /// in the same order when changing a parameter.
        /// </summary>
        public int ManageScheduleAppointment(string privacy, string subject, int userid, int profileID, string startdate, string enddate, string starthours, string endhours, string message, bool baccept, bool caccept, bool isactive, int schduleID, int ttype, string scheduleLocation, int id)
        {
            return WELMEVEXDAL.Schedules.ManageScheduleAppointment(privacy, subject, userid, profileID, startdate, enddate, starthours, endhours, message, baccept, caccept, isactive, schduleID, ttype, scheduleLocation, id);
        }
        public DataTable CheckBusinessCalendar(string dayval, string starttime, string endtime, int profileID)
        {
            return WELMEVEXDAL.Schedules.CheckBusinessCalendar(dayval, starttime, endtime, profileID);
        }
        public DataTable GetBusinessCalendarDetails(int profileID)
        {
            return WELMEVEXDAL.Schedules.GetBusinessCalendarDetails(profileID);
        }
        public int ManageBusinessCalendar(string dayval, int userID, string starttime, string endtime, string bRstarttime, string bRendtime, int profileID, int calendarID, int ttype, bool business24Hours)
        {
            return WELMEVEXDAL.Schedules.ManageBusinessCalendar(dayval, userID, starttime, endtime, bRstarttime, bRendtime, profileID, calendarID, ttype, business24Hours);
        }
        /// <summary>
        /// Takes ManageBusinessCalendar's ten arguments in the same order, then activeFlag,
        /// appointmentPerSlot, slotDuration and id, and forwards them to the separate
        /// ManageBusinessCalendar1 call.
        /// </summary>
        public int ManageBusinessCalendar1(string dayval, int userID, string starttime, string endtime, string bRstarttime, string bRendtime, int profileID, int calendarID, int ttype, bool business24Hours, bool activeFlag, int appointmentPerSlot, int slotDuration,int id)
        {
            return WELMEVEXDAL.Schedules.ManageBusinessCalendar1(dayval, userID, starttime, endtime, bRstarttime, bRendtime, profileID, calendarID, ttype, business24Hours, activeFlag, appointmentPerSlot, slotDuration,id);
        }
        public DataTable GetBusinessAppointmentsByDate(int profileID, string startdate, string enddate)
        {
            return WELMEVEXDAL.Schedules.GetBusinessAppointmentsByDate(profileID, startdate, enddate);
        }
        public DataTable GetConsumerAppointmentsByDate(int userID, string startdate, string enddate)
        {
            return WELMEVEXDAL.Schedules.GetConsumerAppointmentsByDate(userID, startdate, enddate);
        }
        public DataTable GetAllConsumerAppointments(int userID)
        {
            return WELMEVEXDAL.Schedules.GetAllConsumerAppointments(userID);
        }
        public DataTable GetAllBusinessAppointments(int profileID)
        {
            return WELMEVEXDAL.Schedules.GetAllBusinessAppointments(profileID);
        }
        /// <summary>
        /// The int is returned unread and nothing is caught, so the caller must interpret the value
        /// and handle any exception the call throws.
        /// </summary>
        public int AcceptBusinessAppintment(int apptID,int utype,int id)
        {
            return WELMEVEXDAL.Schedules.AcceptBusinessAppintment(apptID, utype,id);
        }
        public int DeleteBusinessAppintment(int apptID, int utype, int userID)
        {
            return WELMEVEXDAL.Schedules.DeleteBusinessAppintment(apptID, utype,userID);
        }
        public DataTable GetAppointmentDetailsByID(int schID)
        {
            return WELMEVEXDAL.Schedules.GetAppointmentDetailsByID(schID);
        }

        public int DeleteManageCalendar(int profileID)
        {
            return WELMEVEXDAL.Schedules.DeleteManageCalendar(profileID);

        }
     
        /// <summary>
        /// Has the same signature as CheckAppointmentAvailabilitydetails but forwards to a
        /// different static method, so the two are not interchangeable.
        /// </summary>
        public DataTable CheckAppointmentAvailability(string startTime, string endTime, string startDate, int schProfileID)
        {
            return WELMEVEXDAL.Schedules.CheckAppointmentAvailability(startTime, endTime, startDate, schProfileID);
        }
        public DataTable CheckUserAppointmentAvailability(string startTime, string endTime, string startDate, int schUserID)
        {
            return WELMEVEXDAL.Schedules.CheckUserAppointmentAvailability(startTime, endTime, startDate, schUserID);
        }
        /// <summary>
        /// Unlike the checks above, this takes the profile id first and the strings after it.
        /// </summary>
        public DataTable CheckAppointmentslotavailability(int profileId, string startTime, string endTime, string startDate)
        {
            return WELMEVEXDAL.Schedules.CheckAppointmentslotavailability(profileId, startTime, endTime, startDate);
        }
        public DataTable GetAllBusinessCalendarDetails(int profileID)
        {
            return WELMEVEXDAL.Schedules.GetAllBusinessCalendarDetails(profileID);
        }
        /// <summary>
        /// All four arguments are value types, so none can be null.
        /// </summary>
        public int UpdateBusinessCalendarStatus(int cID, int profileID, bool activeFlag, int id)
        {
            return WELMEVEXDAL.Schedules.UpdateBusinessCalendarStatus(cID, profileID, activeFlag,id);
        }
    }
}
