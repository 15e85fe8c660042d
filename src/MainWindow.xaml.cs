/*
 * Builds one resource, its default calendar and a daily recurring appointment in memory when the
 * window loads, and hands these collections to the data connector. On the button click it asks the
 * data manager for the appointments on that calendar within today and lists their subjects in a
 * message box. The click depends on Window_Loaded having run first, because the query reads
 * calendars[0].
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Infragistics;
using Infragistics.Controls.Schedules;

namespace GetActivities {
    public partial class MainWindow : Window {
        #region Members
        /// <summary>
        /// These collections are filled in Window_Loaded and then given to the data connector as
        /// its item sources.
        /// </summary>
        ObservableCollection<Resource> resources = new ObservableCollection<Resource>();
        ObservableCollection<ResourceCalendar> calendars = new ObservableCollection<ResourceCalendar>();
        ObservableCollection<Appointment> appointments = new ObservableCollection<Appointment>();
        ObservableCollection<Task> tasks = new ObservableCollection<Task>();
        #endregion Members

        #region Constructor
        public MainWindow() {
            this.InitializeComponent();
        }
        #endregion Constructor

        private void Window_Loaded(object sender, RoutedEventArgs e) {

            // Add a resource - Jordan
            this.resources.Add(new Resource { 
                Id   = "own1",
                Name = "Jordan" 
            });

            // Add a resource calendar for Jordan. This is the default calendar.
            this.calendars.Add(new ResourceCalendar {
                Id = "cal1",
                OwningResourceId = "own1",
            });

            //Get Today
            DateTime today = DateTime.Now;

            // Start date/time of today
            DateTime start = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
            // Each occurrence spans a whole day, from midnight to the next midnight; with Count 10
            // and a daily interval of 1, the series covers today and the following nine days.
            DateTime end = start.AddDays(1);

            //Add Recurrence

            this.appointments.Add(
                new Appointment {
                    Id = "t" + 2,
                    OwningCalendarId = "cal1",
                    OwningResourceId = "own1",
                    Subject = "Reccurent App",
                    Description = "My  Reccurent App " + 1,
                    Start = start,
                    End = end,
                    IsTimeZoneNeutral = true,
                    Recurrence =
                        new DateRecurrence {
                            Count = 10,
                            Frequency = DateRecurrenceFrequency.Daily,
                            Interval = 1,
                        }
                });

            // Resolve Zone
            this.dataConnector.TimeZoneInfoProviderResolved.LocalTimeZoneId = TimeZoneInfo.Local.Id;

            // Gave the data connector the data associated with the Resources, Resource Calendars and Acitivities
            this.dataConnector.ResourceItemsSource = this.resources;
            this.dataConnector.ResourceCalendarItemsSource = this.calendars;
            this.dataConnector.AppointmentItemsSource = this.appointments;
            // Nothing is ever added to tasks, so the connector receives an empty task source.
            this.dataConnector.TaskItemsSource = this.tasks;
        }

        // Get Activities by query 
        private void button1_Click(object sender, RoutedEventArgs e) {
            DateTime today = DateTime.Now;
            DateTime start = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
            // This bounds the query to today, ending one second before midnight.
            DateTime end = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59);

            // The query covers only appointments, in today's range, on the first calendar
            // ("cal1"); if calendars were empty, indexing it would throw
            // ArgumentOutOfRangeException.
            var queryResult = this.dataManager.GetActivities(new ActivityQuery(ActivityTypes.Appointment, new DateRange(start, end), this.calendars[0]));

            string message = "";

            int iCount = 1;

            // The cast to Appointment matches the query, which asks only for
            // ActivityTypes.Appointment; a single match yields "1: Reccurent App\n".
            foreach (Appointment appointment in queryResult.Activities) {
                message = message + iCount + ": " + appointment.Subject + "\n";
                ++iCount;
            }
            // With no matching appointments, message stays empty and the message box shows no
            // text.
            MessageBox.Show(message);
        }

    }
}
