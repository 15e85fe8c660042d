// A small working replacement of the outside schedule controls that src/ imports, written from
// src/'s calls: only the members that src/ uses. XamOutlookCalendarView and XamDateNavigator draw
// the schedule, so they are plain stand-ins that only hold their data manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Schedules")]

namespace Infragistics {
    public class DateRange {
        public DateRange(DateTime start, DateTime end) {
            this.Start = start;
            this.End = end;
        }
        public DateTime Start { get; }
        public DateTime End { get; }
    }
}

namespace Infragistics.Controls.Schedules {
    public class Resource {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class ResourceCalendar {
        public string Id { get; set; }
        public string OwningResourceId { get; set; }
    }

    public class Task {
    }

    public enum DateRecurrenceFrequency {
        Daily
    }

    public class DateRecurrence {
        public int Count { get; set; }
        public DateRecurrenceFrequency Frequency { get; set; }
        public int Interval { get; set; }
    }

    public class Appointment {
        public string Id { get; set; }
        public string OwningCalendarId { get; set; }
        public string OwningResourceId { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool IsTimeZoneNeutral { get; set; }
        public DateRecurrence Recurrence { get; set; }

        /// <summary>
        /// The occurrences of this appointment: itself with no recurrence, else Count copies,
        /// Interval days apart, each as long as this appointment.
        /// </summary>
        internal IEnumerable<Appointment> Occurrences() {
            if (this.Recurrence == null) {
                yield return this;
                yield break;
            }
            // In this stub each copy is moved by i times Interval days, whatever Frequency says,
            // so the real recurrence's stepping by its frequency unit is not imitated. A Count of
            // 0 gives no occurrences. Each copy is a shallow clone sharing Recurrence, so Count 3
            // and Interval 2 from a Monday 9:00–10:00 give Monday, Wednesday and Friday at
            // 9:00–10:00.
            for (int i = 0; i < this.Recurrence.Count; i++) {
                Appointment occurrence = (Appointment)this.MemberwiseClone();
                occurrence.Start = this.Start.AddDays(i * this.Recurrence.Interval);
                occurrence.End = occurrence.Start + (this.End - this.Start);
                yield return occurrence;
            }
        }
    }

    public enum ActivityTypes {
        Appointment = 1
    }

    public class ActivityQuery {
        public ActivityQuery(ActivityTypes activityTypesToQuery, DateRange dateRange, ResourceCalendar calendar) {
            this.ActivityTypesToQuery = activityTypesToQuery;
            this.DateRange = dateRange;
            this.Calendar = calendar;
        }
        public ActivityTypes ActivityTypesToQuery { get; }
        public DateRange DateRange { get; }
        public ResourceCalendar Calendar { get; }
    }

    public class ActivityQueryResult {
        public IList<Appointment> Activities { get; } = new List<Appointment>();
    }

    public class TimeZoneInfoProvider {
        public string LocalTimeZoneId { get; set; }
    }

    public class ListScheduleDataConnector : FrameworkElement {
        public TimeZoneInfoProvider TimeZoneInfoProviderResolved { get; } = new TimeZoneInfoProvider();
        public IEnumerable ResourceItemsSource { get; set; }
        public IEnumerable ResourceCalendarItemsSource { get; set; }
        public IEnumerable AppointmentItemsSource { get; set; }
        public IEnumerable TaskItemsSource { get; set; }
    }

    public class XamScheduleDataManager : FrameworkElement {
        public static readonly DependencyProperty DataConnectorProperty = DependencyProperty.Register(
            nameof(DataConnector), typeof(ListScheduleDataConnector), typeof(XamScheduleDataManager));

        public ListScheduleDataConnector DataConnector {
            get { return (ListScheduleDataConnector)this.GetValue(DataConnectorProperty); }
            set { this.SetValue(DataConnectorProperty, value); }
        }

        /// <summary>
        /// The occurrences of the query calendar's appointments that overlap the query's range,
        /// read from the connector's appointment source as it is now.
        /// </summary>
        public ActivityQueryResult GetActivities(ActivityQuery query) {
            ActivityQueryResult result = new ActivityQueryResult();
            // The stub filters the source's current contents at once, by calendar Id and range
            // overlap. A missing connector or appointment source returns an empty result.
            IEnumerable source = this.DataConnector?.AppointmentItemsSource;
            if (source == null) {
                return result;
            }
            foreach (Appointment appointment in source.OfType<Appointment>()) {
                if (appointment.OwningCalendarId != query.Calendar.Id) {
                    continue;
                }
                foreach (Appointment occurrence in appointment.Occurrences()) {
                    // Overlap is strict on both ends, so an occurrence ending exactly at the
                    // range's Start is left out.
                    if (occurrence.Start < query.DateRange.End && occurrence.End > query.DateRange.Start) {
                        result.Activities.Add(occurrence);
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// The stand-in of a control that draws the schedule: it only holds its data manager.
    /// </summary>
    public abstract class ScheduleViewStandIn : FrameworkElement {
        public static readonly DependencyProperty DataManagerProperty = DependencyProperty.Register(
            nameof(DataManager), typeof(XamScheduleDataManager), typeof(ScheduleViewStandIn));

        public XamScheduleDataManager DataManager {
            get { return (XamScheduleDataManager)this.GetValue(DataManagerProperty); }
            set { this.SetValue(DataManagerProperty, value); }
        }
    }

    public class XamOutlookCalendarView : ScheduleViewStandIn {
    }

    public class XamDateNavigator : ScheduleViewStandIn {
    }
}
