/*
 * Edits a looping colour pulse made of 2 to 20 waypoint colours plus a duration, and turns it into
 * a byte image that is passed to Saber.WritePulse. The constructor loads waypoints from the
 * setting's 256-byte PulseDescriptor and the duration from PulseStepCount. UploadCurrent writes
 * the image and stores the new step count, while DiscardCurrent reloads both from the setting. The
 * image is the descriptor followed by every colour of a gradient filling Duration * 50 steps,
 * blended in HSV from each waypoint to the next and from the last back to the first.
 * UploadRequired compares the edited state with the setting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class PulseViewModel : BaseViewModel
    {
        /// <summary>
        /// Shows the count against the cap of 20 enforced by AddPulsePoint, e.g. "9/20" for the
        /// default pulse.
        /// </summary>
        public string WaypointCountText => Waypoints.Count.ToString() + "/20";

        /// <summary>
        /// True only while connected and while the edited duration or waypoints differ from the
        /// setting; see IsCurrentDescriptorEqual.
        /// </summary>
        public bool UploadRequired => !IsCurrentDescriptorEqual(source.PulseDescriptor);

        /// <summary>
        /// Counts half-seconds: 38 shows as "19s" and is stored as 38 * 5 = 190 steps, which still
        /// fits in a byte.
        /// </summary>
        private int duration = 38;
        public int Duration
        {
            get => duration;
            set
            {
                // Values outside 1 to 38 are dropped silently, keeping the previous duration and
                // raising no events.
                if (value <= 38 && value >= 1)
                {
                    duration = value;
                    OnPropertyChanged("Duration");
                    OnPropertyChanged("DurationString");
                    OnPropertyChanged("UploadRequired");
                }
            }
        }

        public string DurationString => (Duration * 0.5).ToString() + "s";

        public ICommand AddPulsePointCommand { get; }
        public ICommand RemovePulsePointCommand { get; }
        public ICommand UploadCommand { get; }
        public ICommand DiscardCommand { get; }

        private ObservableCollection<ColourViewModel> waypoints = new ObservableCollection<ColourViewModel>();
        private IlluminationSetting source;

        public PulseViewModel(IlluminationSetting fromSetting)
        {
            AddPulsePointCommand = new BaseCommand(AddPulsePoint);
            RemovePulsePointCommand = new BaseCommand(RemovePulsePoint);
            UploadCommand = new BaseCommand(UploadCurrent);
            DiscardCommand = new BaseCommand(DiscardCurrent);

            source = fromSetting;

            // The stored step count is five times the duration, so integer division recovers it. A
            // stored value that yields 0 or more than 38 is rejected by the setter, and the field
            // keeps its default of 38.
            Duration = source.PulseStepCount.Value / 5;

            CreateFromPulseDescriptor(source.PulseDescriptor);

            // UploadRequired depends on the connection state, so it is re-evaluated when the saber
            // disconnects.
            Saber.OnDisconnect += Saber_OnDisconnect;
        }

        private void Saber_OnDisconnect()
        {
            OnPropertyChanged("UploadRequired");
        }

        /// <summary>
        /// Rebuilds the waypoints and duration from the setting, discarding any edits not yet
        /// uploaded.
        /// </summary>
        private void DiscardCurrent(object obj)
        {
            CreateFromPulseDescriptor(source.PulseDescriptor);
            Duration = source.PulseStepCount.Value / 5;
            OnPropertyChanged("BackColours");
            OnPropertyChanged("WaypointCountText");
            OnPropertyChanged("UploadRequired");
        }

        private void UploadCurrent(object obj)
        {
            Saber.WritePulse(source, GenerateFlashContents());
            // Stores Duration * 5 after the write, e.g. 20 becomes 100, so the duration check in
            // IsCurrentDescriptorEqual matches again.
            source.PulseStepCount.Value = (byte)(Duration * 5);
            OnPropertyChanged("UploadRequired");
        }

        /// <summary>
        /// Reads the layout that GetPulseDescriptor writes: byte 0 holds the waypoint count, and
        /// waypoint i takes bytes 1 + 4i to 4 + 4i.
        /// </summary>
        private void CreateFromPulseDescriptor(byte[] descriptor)
        {
            Waypoints.Clear();

            // Falls back to a fixed nine-colour pulse when there is no descriptor, when byte 255
            // lacks the 28 marker that GetPulseDescriptor sets, or when the count is outside the 2
            // to 20 range the add and remove commands keep.
            if (descriptor == null || descriptor[255] != 28 || descriptor[0] > 20 || descriptor[0] < 2)
            {
                AddPulsePoint(255, 0, 0, 0);
                AddPulsePoint(255, 255, 0, 0);
                AddPulsePoint(255, 0, 255, 0);
                AddPulsePoint(0, 255, 0, 0);
                AddPulsePoint(255, 0, 0, 0);
                AddPulsePoint(255, 255, 0, 0);
                AddPulsePoint(255, 0, 255, 0);
                AddPulsePoint(0, 255, 0, 0);
                AddPulsePoint(0, 255, 255, 0);
                return;
            }

            for (int i = 0; i < descriptor[0]; i++)
            {
                AddPulsePoint(descriptor[i * 4 + 1], descriptor[i * 4 + 2], descriptor[i * 4 + 3], descriptor[i * 4 + 4]);
            }
        }

        /// <summary>
        /// Builds the 256-byte form that is compared with source.PulseDescriptor and placed at the
        /// start of the flash image. Twenty waypoints fill bytes 1 to 80; the remaining bytes stay
        /// zero apart from the marker at byte 255.
        /// </summary>
        private byte[] GetPulseDescriptor()
        {
            byte[] toReturn = new byte[256];

            toReturn[0] = (byte)Waypoints.Count;
            for (int i = 0; i < Waypoints.Count; i++)
            {
                Waypoints[i].ToArray().CopyTo(toReturn, 1 + i * 4);
            }

            toReturn[255] = 28;
            return toReturn;
        }

        private bool IsCurrentDescriptorEqual(byte[] descriptor)
        {
            // With no connection there is nothing to upload, so the state counts as equal and
            // UploadRequired is false.
            if (!Saber.Interaction.IsConnected) return true;

            // Duration is checked first, against the stored step count divided by 5.
            if (Duration != source.PulseStepCount.Value / 5) return false;

            byte[] current = GetPulseDescriptor();
            for (int i = 0; i < 256; i++)
            {
                if (descriptor[i] != current[i]) return false;
            }

            return true;
        }

        private void AddPulsePoint(object obj)
        {
            // Capped at 20 so the count fits the descriptor's range; a new point starts with all
            // four bytes at 0.
            if (Waypoints.Count >= 20) return;

            AddPulsePoint(0, 0, 0, 0);

            OnPropertyChanged("BackColours");
            OnPropertyChanged("Waypoints");
            OnPropertyChanged("WaypointCountText");
            OnPropertyChanged("UploadRequired");
        }

        /// <summary>
        /// Raises no change events; the command methods and DiscardCurrent raise them after
        /// rebuilding.
        /// </summary>
        private void AddPulsePoint(byte r, byte g, byte b, byte bg)
        {
            // Each waypoint gets its own ColourSetting with the static colour's MaxTotal and
            // RGBOnly limits, and its manual edits are routed to WaypointColourVM_OnColourSet.
            ColourViewModel waypointColourVM = new ColourViewModel(new ColourSetting(1337, source.StaticColour.MaxTotal, source.StaticColour.RGBOnly));
            waypointColourVM.SetColour(r, g, b, bg);
            waypointColourVM.OnColourManuallySet += WaypointColourVM_OnColourSet;
            Waypoints.Add(waypointColourVM);
        }

        private void RemovePulsePoint(object obj)
        {
            // Never drops below two waypoints; the last waypoint is the one removed.
            if (Waypoints.Count <= 2) return;

            Waypoints.RemoveAt(Waypoints.Count - 1);

            OnPropertyChanged("BackColours");
            OnPropertyChanged("Waypoints");
            OnPropertyChanged("WaypointCountText");
            OnPropertyChanged("UploadRequired");
        }

        public byte[] GenerateFlashContents()
        {
            byte[] flashContents;
            // Size is 256 descriptor bytes plus 4 bytes per gradient step. For example, duration
            // 18 needs 256 + 900 * 4 = 3856 bytes and fits in 4096, while 38 needs 256 + 1900 * 4
            // = 7856 bytes and fits in 8192.
            if (Duration < 19) flashContents = new byte[4096];
            else flashContents = new byte[8192];

            GetPulseDescriptor().CopyTo(flashContents, 0);

            int[] intermittentSteps = GetIntermittentStepCounts();
            List<ColourViewModel> fullGradient = GetFullGradient(intermittentSteps);

            for (int i = 0; i < fullGradient.Count; i++)
            {
                byte[] toAdd = fullGradient[i].ToArray();
                // Each gradient colour's four bytes are written in the reverse of ToArray's order,
                // whereas the descriptor keeps ToArray's order.
                Array.Reverse(toAdd);
                toAdd.CopyTo(flashContents, 256 + i * 4);
            }

            return flashContents;
        }

        /// <summary>
        /// Splits Duration * 50 steps over the waypoints: each waypoint takes one step for itself,
        /// the rest are shared out as blended steps, and any leftover steps go one apiece to the
        /// first waypoints.
        /// </summary>
        private int[] GetIntermittentStepCounts()
        {
            int totalSteps = Duration * 50;

            int wayPointCount = Waypoints.Count;
            // Example: duration 38 with 9 waypoints gives 1900 steps, (1900 - 9) / 9 = 210 per gap
            // and 1891 - 1890 = 1 step left over, so the counts are 211 followed by eight 210s.
            int stepsPerWaypoint = (totalSteps - wayPointCount) / wayPointCount;
            int stepsOver = totalSteps - wayPointCount - (stepsPerWaypoint * wayPointCount);

            int[] stepCounts = new int[wayPointCount];

            for (int i = 0; i < wayPointCount; i++)
            {
                int waypointStepCount = stepsPerWaypoint;
                if (stepsOver > 0)
                {
                    waypointStepCount++;
                    stepsOver--;
                }
                stepCounts[i] = waypointStepCount;
            }

            int totalCalcedSteps = wayPointCount;
            foreach (int step in stepCounts) totalCalcedSteps += step;

            // Guards the rule that waypoints plus blended steps equal Duration * 50, which
            // GenerateFlashContents and BackColours rely on.
            if (totalCalcedSteps != totalSteps) throw new Exception("Total calculated stepcount not equal to target step count. WTF!");

            return stepCounts;
        }

        /// <summary>
        /// Lists every step in order, each waypoint followed by its blended colours toward the
        /// next, so the list has Duration * 50 entries.
        /// </summary>
        private List<ColourViewModel> GetFullGradient(int[] intermittentStepCounts)
        {
            List<ColourViewModel> toReturn = new List<ColourViewModel>();
            for (int i = 0; i < Waypoints.Count; i++)
            {
                ColourViewModel currentWaypoint = Waypoints[i];
                // The last waypoint blends back into the first, closing the loop.
                ColourViewModel nextWaypoint = Waypoints.Count > i + 1 ? Waypoints[i + 1] : Waypoints[0];

                toReturn.Add(currentWaypoint);
                for (int j = 0; j < intermittentStepCounts[i]; j++)
                {
                    // Fractions lie strictly between 0 and 1, e.g. 3 steps give 0.25, 0.5 and
                    // 0.75, so neither waypoint is repeated.
                    double percentageOfSteps = (j + 1.0) / (intermittentStepCounts[i] + 1.0);
                    toReturn.Add(GetIntermittentColour(currentWaypoint, nextWaypoint, percentageOfSteps));
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Blends in HSV rather than RGB; the fourth component of the result is always 0.
        /// </summary>
        private ColourViewModel GetIntermittentColour(ColourViewModel start, ColourViewModel end, double percentage)
        {
            var (h1, s1, v1) = RgbToHsv(start.R, start.G, start.B);
            var (h2, s2, v2) = RgbToHsv(end.R, end.G, end.B);

            // Takes the shorter way round the hue circle. For example, from 350 to 10 the raw
            // difference of -340 becomes 20, so the halfway point is 360, which wraps to 0.
            double deltaH = h2 - h1;
            if (deltaH > 180.0) deltaH -= 360.0;
            else if (deltaH < -180.0) deltaH += 360.0;

            double nh = h1 + percentage * deltaH;
            if (nh < 0.0) nh += 360.0;
            else if (nh >= 360.0) nh -= 360.0;

            double ns = s1 + percentage * (s2 - s1);
            double nv = v1 + percentage * (v2 - v1);

            var (nr, ng, nb) = HsvToRgb(nh, ns, nv);

            return new ColourViewModel((byte)nr, (byte)ng, (byte)nb, 0);
        }

        /// <summary>
        /// Converts RGB to HSV with hue in degrees from 0 to 360 and saturation and value from 0 to
        /// 1. Near-grey colours, with a delta below 0.00001, get hue 0.
        /// </summary>
        private (double h, double s, double v) RgbToHsv(int r, int g, int b)
        {
            double rd = r / 255.0;
            double gd = g / 255.0;
            double bd = b / 255.0;

            double max = Math.Max(rd, Math.Max(gd, bd));
            double min = Math.Min(rd, Math.Min(gd, bd));
            double delta = max - min;

            double h = 0;
            if (delta > 0.00001)
            {
                if (max == rd)
                {
                    h = 60.0 * (((gd - bd) / delta) % 6.0);
                }
                else if (max == gd)
                {
                    h = 60.0 * (((bd - rd) / delta) + 2.0);
                }
                else // max == bd
                {
                    h = 60.0 * (((rd - gd) / delta) + 4.0);
                }
            }

            // The % operator keeps the sign of its left operand, so red-led colours with more blue
            // than green get a negative hue. For example, (255, 0, 128) gives about -30.1, which
            // is shifted to 329.9.
            if (h < 0.0) h += 360.0;

            double s = (max == 0.0) ? 0.0 : delta / max;
            double v = max;

            return (h, s, v);
        }

        /// <summary>
        /// Picks the 60-degree hue sector, places chroma c and the middle value x in it, then adds
        /// m and scales to 0 to 255 with rounding.
        /// </summary>
        private (int r, int g, int b) HsvToRgb(double h, double s, double v)
        {
            double c = v * s;
            double x = c * (1 - Math.Abs((h / 60.0) % 2 - 1));
            double m = v - c;

            double r, g, b;

            if (h < 60.0)
            {
                r = c; g = x; b = 0.0;
            }
            else if (h < 120.0)
            {
                r = x; g = c; b = 0.0;
            }
            else if (h < 180.0)
            {
                r = 0.0; g = c; b = x;
            }
            else if (h < 240.0)
            {
                r = 0.0; g = x; b = c;
            }
            else if (h < 300.0)
            {
                r = x; g = 0.0; b = c;
            }
            else
            {
                r = c; g = 0.0; b = x;
            }

            int ri = (int)Math.Round((r + m) * 255.0);
            int gi = (int)Math.Round((g + m) * 255.0);
            int bi = (int)Math.Round((b + m) * 255.0);

            return (ri, gi, bi);
        }

        public ObservableCollection<ColourViewModel> Waypoints => waypoints;

        /// <summary>
        /// The ring of colours drawn behind the waypoints: 60 evenly spaced samples of the gradient
        /// the pulse runs through, starting at the first waypoint.
        /// </summary>
        public List<ColourViewModel> BackColours
        {
            get
            {
                List<ColourViewModel> fullGradient = GetFullGradient(GetIntermittentStepCounts());
                List<ColourViewModel> toReturn = new List<ColourViewModel>();
                for (int i = 0; i < 60; i++)
                {
                    // Integer sampling spreads the 60 picks evenly, e.g. 1900 steps give indices
                    // 0, 31, 63 and so on.
                    toReturn.Add(fullGradient[i * fullGradient.Count / 60]);
                }
                return toReturn;
            }
        }

        /// <summary>
        /// Runs when a waypoint colour is edited by hand, so the ring and the upload state are
        /// recomputed.
        /// </summary>
        private void WaypointColourVM_OnColourSet()
        {
            OnPropertyChanged("BackColours");
            OnPropertyChanged("Waypoints");
            OnPropertyChanged("UploadRequired");
        }
    }
}
