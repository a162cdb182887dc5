// Stands in for Aspose.Email.Mail.Appointment: a meeting request (iCalendar, METHOD:REQUEST) built
// from location, start, end, organizer and attendees, returned as a text/calendar alternate view. The
// start and end are read in the time zone given to SetTimeZone (the local zone when none is given).
using System;
using System.Globalization;
using System.Text;

namespace Aspose.Email.Mail
{
    public class Appointment
    {
        private readonly string m_Location;
        private readonly DateTime m_StartDate;
        private readonly DateTime m_EndDate;
        private readonly MailAddress m_Organizer;
        private readonly MailAddressCollection m_Attendees = new MailAddressCollection();
        private TimeZoneInfo m_TimeZone = TimeZoneInfo.Local;

        public Appointment(string location, DateTime startDate, DateTime endDate, MailAddress organizer, MailAddressCollection attendees)
        {
            m_Location = location ?? string.Empty;
            m_StartDate = startDate;
            m_EndDate = endDate;
            m_Organizer = organizer;
            if (attendees != null)
                m_Attendees.AddRange(attendees);
        }

        public void SetTimeZone(string timeZoneId)
        {
            m_TimeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        public AlternateView RequestApointment()
        {
            StringBuilder ics = new StringBuilder();
            ics.Append("BEGIN:VCALENDAR\r\n");
            ics.Append("PRODID:-//Aspose stand-in//Appointment//EN\r\n");
            ics.Append("VERSION:2.0\r\n");
            ics.Append("METHOD:REQUEST\r\n");
            ics.Append("BEGIN:VEVENT\r\n");
            // This stub draws a new UID on every call, so two requests built from one appointment
            // name different events, whereas Aspose.Email keeps one UniqueId for the appointment.
            ics.Append("UID:").Append(Guid.NewGuid().ToString()).Append("\r\n");
            ics.Append("DTSTAMP:").Append(Format(DateTime.UtcNow)).Append("\r\n");
            ics.Append("DTSTART:").Append(Format(ToUtc(m_StartDate))).Append("\r\n");
            ics.Append("DTEND:").Append(Format(ToUtc(m_EndDate))).Append("\r\n");
            ics.Append("LOCATION:").Append(Escape(m_Location)).Append("\r\n");
            if (m_Organizer != null)
                ics.Append("ORGANIZER").Append(CommonName(m_Organizer)).Append(":mailto:").Append(m_Organizer.Address).Append("\r\n");
            foreach (MailAddress attendee in m_Attendees)
                ics.Append("ATTENDEE").Append(CommonName(attendee)).Append(";ROLE=REQ-PARTICIPANT;PARTSTAT=NEEDS-ACTION;RSVP=TRUE:mailto:").Append(attendee.Address).Append("\r\n");
            ics.Append("STATUS:CONFIRMED\r\n");
            ics.Append("END:VEVENT\r\n");
            ics.Append("END:VCALENDAR\r\n");
            return new AlternateView(ics.ToString(), "text/calendar; method=REQUEST");
        }

        private DateTime ToUtc(DateTime time)
        {
            return time.Kind == DateTimeKind.Utc ? time : TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), m_TimeZone);
        }

        private static string Format(DateTime utc)
        {
            return utc.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
        }

        private static string CommonName(MailAddress address)
        {
            return address.DisplayName.Length == 0 ? string.Empty : ";CN=\"" + address.DisplayName.Replace("\"", "'") + "\"";
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r", string.Empty).Replace("\n", "\\n");
        }
    }
}
