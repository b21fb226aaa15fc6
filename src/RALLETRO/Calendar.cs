/*
 * Holds one event's start and end times, title and description as plain settable values, with no
 * logic that reads or combines them.
 */
using System;
using System.Web;

namespace RALLETRO
{
    public class Calendar
    {
       
        private DateTime _EventStartDate;
        private DateTime _EventEndDate;
        private string _EventTitle;
        private string _Description;

        /// <summary>
        /// Setters store whatever they are given unchecked, so an end before the start or a null
        /// title or description is kept as is.
        /// </summary>
        public DateTime EventStartDate { get => _EventStartDate; set => _EventStartDate = value; }
        public DateTime EventEndDate { get => _EventEndDate; set => _EventEndDate = value; }
        public string EventTitle { get => _EventTitle; set => _EventTitle = value; }
        public string Description { get => _Description; set => _Description = value; }
    }
}
