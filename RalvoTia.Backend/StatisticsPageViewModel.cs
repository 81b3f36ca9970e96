/*
 * Exposes the saber's usage statistics and battery level for display, and refreshes all of them
 * when Saber.OnStatisticsUpdated fires.
 */
using System.Collections.ObjectModel;

namespace RalvoTia.Backend
{
    public class StatisticsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The collections are copied anew on every read, so each refresh shows current values.
        /// </summary>
        public ObservableCollection<int> SoundPlayedCounts => new ObservableCollection<int>(Saber.Statistics.SoundsPlayedCount);
        public ObservableCollection<int> ColourActiveSeconds => new ObservableCollection<int>(Saber.Statistics.ColourActiveTime);
        /// <summary>
        /// Always a single element with the value 100.
        /// </summary>
        public ObservableCollection<int> BatteryLevelMax => new ObservableCollection<int>(new int[] { 100 });

        public int Ignitions => Saber.Statistics.Ignitions;
        public int ButtonPresses => Saber.Statistics.ButtonPresses;
        public int TotalSecondsOn => Saber.Statistics.TotalTimeOn;
        public int BatteryLevel => Saber.Status.BatteryLevelPercent;

        public StatisticsPageViewModel()
        {
            Saber.OnStatisticsUpdated += () =>
            {
                // An empty property name signals that every property changed, so one event
                // refreshes the whole page.
                OnPropertyChanged(string.Empty);
            };
        }
    }
}
