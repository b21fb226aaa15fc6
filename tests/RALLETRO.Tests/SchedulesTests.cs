/*
 * Tests appointment booking and the business calendar in Schedules against the shared database.
 * Dates are passed as MM/dd/yyyy strings and times as h:mm AM/PM strings. Book wraps the long
 * ManageScheduleAppointment call so that each test states only times and, when needed, a date. The
 * availability checks return the rows that clash, so an empty table means the slot is free.
 */
using System;
using System.Data;
using Xunit;

namespace RALLETRO.Tests
{
    [Collection("Database")]
    public class SchedulesTests
    {
        private readonly Schedules schedules = new Schedules();
        /// <summary>
        /// The value is computed once when the class is first used and is then shared by every
        /// test. Where a different day is needed, the date is built inline instead.
        /// </summary>
        private static readonly string Tomorrow = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy");

        private int Book(int userID, int profileID, string start, string end, string date = null)
        {
            // An id of 0 creates a new appointment and the call returns the new id. Passing an
            // existing id updates that appointment instead, as the move test shows. The same date
            // is used for both start and end.
            return schedules.ManageScheduleAppointment("Public", "Ride-along", userID, profileID, date ?? Tomorrow, date ?? Tomorrow, start, end, "Please confirm", false, true, true, 0, 1, "Station 1", userID);
        }

        [Fact]
        public void BookedAppointmentIsListedAcceptedAndGoneOnceDeleted()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int apptID = Book(userID, profileID, "10:00 AM", "11:00 AM");

            Assert.Equal(apptID, schedules.GetAllBusinessAppointments(profileID).Rows[0]["Schedule_ID"]);
            Assert.Equal("Ride-along", schedules.GetAllConsumerAppointments(userID).Rows[0]["Subject"]);
            Assert.Single(schedules.GetBusinessAppointmentsByDate(profileID, Tomorrow, Tomorrow).Rows);
            Assert.Single(schedules.GetConsumerAppointmentsByDate(userID, Tomorrow, Tomorrow).Rows);
            Assert.Single(schedules.GetscheduleDetails1(true, userID).Rows);
            // The stored start time reads back as a TimeSpan, so "10:00 AM" becomes 10:00:00.
            Assert.Equal(new TimeSpan(10, 0, 0), schedules.GetBusinessscheduleCalendar(true, profileID).Rows[0]["Start_Time"]);

            Assert.Equal(1, schedules.AcceptBusinessAppintment(apptID, 1, userID));
            Assert.True((bool)schedules.GetAppointmentDetailsByID(apptID).Rows[0]["Business_Accept"]);

            // Deleting removes the appointment from both the business list and the consumer list.
            Assert.Equal(1, schedules.DeleteBusinessAppintment(apptID, 1, userID));
            Assert.Empty(schedules.GetAllBusinessAppointments(profileID).Rows);
            Assert.Empty(schedules.GetAllConsumerAppointments(userID).Rows);
        }

        [Fact]
        public void AvailabilityReportsOnlyOverlappingAppointmentsOfThatProfileAndDay()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            var (otherUserID, otherProfileID) = DatabaseFixture.NewProfile();
            Book(userID, profileID, "10:00 AM", "11:00 AM");

            // Both 10:30–11:30 and 9:30–10:15 overlap the booked 10:00–11:00, so each query
            // returns that one row.
            Assert.Single(schedules.CheckAppointmentAvailability("10:30 AM", "11:30 AM", Tomorrow, profileID).Rows);
            Assert.Single(schedules.CheckAppointmentAvailabilitydetails("9:30 AM", "10:15 AM", Tomorrow, profileID).Rows);
            Assert.Single(schedules.CheckUserAppointmentAvailability("10:00 AM", "11:00 AM", Tomorrow, userID).Rows);

            // A slot of 11:00–12:00 only touches the end of the booking and returns nothing, so
            // one slot ending where the next starts does not count as a clash.
            Assert.Empty(schedules.CheckAppointmentAvailability("11:00 AM", "12:00 PM", Tomorrow, profileID).Rows);
            Assert.Empty(schedules.CheckAppointmentAvailability("10:00 AM", "11:00 AM", DateTime.Today.AddDays(2).ToString("MM/dd/yyyy"), profileID).Rows);
            Assert.Empty(schedules.CheckAppointmentAvailability("10:00 AM", "11:00 AM", Tomorrow, otherProfileID).Rows);
            Assert.Empty(schedules.CheckUserAppointmentAvailability("10:00 AM", "11:00 AM", Tomorrow, otherUserID).Rows);
        }

        [Fact]
        public void UpdatedAppointmentMovesToItsNewTime()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            int apptID = Book(userID, profileID, "10:00 AM", "11:00 AM");
            Assert.Equal(apptID, schedules.ManageScheduleAppointment("Public", "Ride-along", userID, profileID, Tomorrow, Tomorrow, "2:00 PM", "3:00 PM", "Moved", true, true, true, apptID, 2, "Station 1", userID));

            // The old 10:00 slot is free once the appointment has moved.
            Assert.Empty(schedules.CheckAppointmentAvailability("10:00 AM", "11:00 AM", Tomorrow, profileID).Rows);
            Assert.Equal("Moved", schedules.GetAppointmentDetailsByID(apptID).Rows[0]["Message"]);
        }

        [Fact]
        public void BusinessCalendarAnswersOpeningHoursBreaksAndSlots()
        {
            var (userID, profileID) = DatabaseFixture.NewProfile();
            DateTime monday = DateTime.Today.AddDays(1);
            while (monday.DayOfWeek != DayOfWeek.Monday) monday = monday.AddDays(1);
            // Monday opens 9 to 5 with a break from 12 to 1, and a half-hour slot is expected to
            // report 2 free places, matching the 2 passed here. Tuesday has no break.
            int calendarID = schedules.ManageBusinessCalendar1("Monday", userID, "9:00 AM", "5:00 PM", "12:00 PM", "1:00 PM", profileID, 0, 1, false, true, 2, 30, userID);
            schedules.ManageBusinessCalendar("Tuesday", userID, "9:00 AM", "5:00 PM", "", "", profileID, 0, 1, false);

            Assert.Single(schedules.CheckBusinessCalendar("Monday", "10:00 AM", "10:30 AM", profileID).Rows);
            // The slot 12:15–12:45 falls inside Monday's break and 4:45–5:15 runs past closing, so
            // both return no rows. Tuesday has no break, so it accepts the noon slot.
            Assert.Empty(schedules.CheckBusinessCalendar("Monday", "12:15 PM", "12:45 PM", profileID).Rows);
            Assert.Empty(schedules.CheckBusinessCalendar("Monday", "4:45 PM", "5:15 PM", profileID).Rows);
            Assert.Single(schedules.CheckBusinessCalendar("Tuesday", "12:15 PM", "12:45 PM", profileID).Rows);

            string date = monday.ToString("MM/dd/yyyy");
            Assert.Equal(2L, schedules.CheckAppointmentslotavailability(profileID, "10:00 AM", "10:30 AM", date).Rows[0]["Available_Count"]);
            // One booking in the slot lowers the available count from 2 to 1.
            Book(userID, profileID, "10:00 AM", "10:30 AM", date);
            Assert.Equal(1L, schedules.CheckAppointmentslotavailability(profileID, "10:00 AM", "10:30 AM", date).Rows[0]["Available_Count"]);

            // Marking Monday inactive hides it from GetBusinessCalendarDetails and from
            // CheckBusinessCalendar, while GetAllBusinessCalendarDetails still lists both days.
            Assert.Equal(1, schedules.UpdateBusinessCalendarStatus(calendarID, profileID, false, userID));
            Assert.Single(schedules.GetBusinessCalendarDetails(profileID).Rows);
            Assert.Equal(2, schedules.GetAllBusinessCalendarDetails(profileID).Rows.Count);
            Assert.Empty(schedules.CheckBusinessCalendar("Monday", "10:00 AM", "10:30 AM", profileID).Rows);

            // The call is expected to return 2, one for each day row this profile had.
            Assert.Equal(2, schedules.DeleteManageCalendar(profileID));
            Assert.Empty(schedules.GetAllBusinessCalendarDetails(profileID).Rows);
        }
    }
}
