/*
 * Seeds a user and a profile, then drives a Schedules instance for tomorrow: it sets the profile's
 * hours, tests whether 10–11 AM falls inside them, books that hour, tests an overlapping slot and
 * prints every appointment row returned.
 */
using System;
using System.Data;
using RALLETRO;
using WELMEVEXDAL;

namespace Example
{
    /// <summary>
    /// Books an appointment with an agency on its open hours and lists the agency's appointments
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            int userID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Users (Username, Firstname, Lastname) VALUES ('pat@example.test', 'Pat', 'Lee'); SELECT LAST_INSERT_ID();"));
            // The anonymous object supplies @userID, tying the new profile to the user inserted
            // just above.
            int profileID = Convert.ToInt32(DataAccess.ExecuteScalar("INSERT INTO T_Profiles (User_ID, Profile_name) VALUES (@userID, 'Springfield PD'); SELECT LAST_INSERT_ID();", new { userID }));

            DateTime day = DateTime.Today.AddDays(1);
            // The "/" in the format becomes the current culture's date separator; this one string
            // serves as both start and end date of the booking.
            string date = day.ToString("MM/dd/yyyy");
            var schedules = new RALLETRO.Schedules();
            schedules.ManageBusinessCalendar(day.DayOfWeek.ToString(), userID, "9:00 AM", "5:00 PM", "12:00 PM", "1:00 PM", profileID, 0, 1, false);

            Console.WriteLine("Open at 10:00 AM on " + date + ": " + (schedules.CheckBusinessCalendar(day.DayOfWeek.ToString(), "10:00 AM", "11:00 AM", profileID).Rows.Count > 0));
            schedules.ManageScheduleAppointment("Public", "Ride-along", userID, profileID, date, date, "10:00 AM", "11:00 AM", "First visit", false, true, true, 0, 1, "Station 1", userID);
            // Printed as free only when no row comes back for 10:30–11:30, a window that overlaps
            // the 10:00–11:00 booking made just above.
            Console.WriteLine("Free at 10:30 AM after booking: " + (schedules.CheckAppointmentAvailability("10:30 AM", "11:30 AM", date, profileID).Rows.Count == 0));

            foreach (DataRow dr in schedules.GetAllBusinessAppointments(profileID).Rows)
                Console.WriteLine(Convert.ToDateTime(dr["Start_Date"]).ToString("MM/dd/yyyy") + " " + dr["Start_Time"] + "-" + dr["End_Time"] + " " + dr["Subject"] + " with " + dr["Firstname"] + " " + dr["Lastname"] + " at " + dr["Profile_name"]);
        }
    }
}
