/*
 * Exposes a ColourEffectSetting's flickering and breathing bytes as int properties for binding.
 * Each setter writes straight into the setting and raises a change event for that property. Every
 * setter casts to byte, so values must lie in 0 to 255.
 */
namespace RalvoTia.Backend
{
    public class ColourEffectViewModel : BaseViewModel
    {
        private ColourEffectSetting source;

        public int FlickeringEnabled
        {
            get => source.Flickering.Enabled;
            set
            {
                source.Flickering.Enabled = (byte)value;
                OnPropertyChanged("FlickeringEnabled");
            }
        }

        public int FlickeringType
        {
            get => source.Flickering.Type;
            set
            {
                source.Flickering.Type = (byte)value;
                OnPropertyChanged("FlickeringType");
                // The speed options depend on the flickering type, so their list is announced as
                // changed too.
                OnPropertyChanged("FlickeringSpeedValues");
            }
        }

        public int FlickeringColourType
        {
            get => source.Flickering.ColourType;
            set
            {
                source.Flickering.ColourType = (byte)value;
                OnPropertyChanged("FlickeringColourType");
            }
        }

        /// <summary>
        /// The speed options come in reverse order for any flickering type other than 0: type 0
        /// gives 0, 1, 2 and every other type gives 2, 1, 0. A new array is built on each read.
        /// </summary>
        public int[] FlickeringSpeedValues
        {
            get
            {
                if (FlickeringType == 0) return new int[] { 0, 1, 2 };
                else return new int[] { 2, 1, 0 };
            }
        }

        public int FlickeringSpeed
        {
            get => source.Flickering.Speed;
            set
            {
                source.Flickering.Speed = (byte)value;
                OnPropertyChanged("FlickeringSpeed");
            }
        }

        public int FlickeringIntensity
        {
            get => source.Flickering.Intensity;
            set
            {
                source.Flickering.Intensity = (byte)value;
                OnPropertyChanged("FlickeringIntensity");
            }
        }

        /// <summary>
        /// The breathing properties mirror the flickering ones, without a colour type and without a
        /// list that depends on the type.
        /// </summary>
        public int BreathingEnabled
        {
            get => source.Breathing.Enabled;
            set
            {
                source.Breathing.Enabled = (byte)value;
                OnPropertyChanged("BreathingEnabled");
            }
        }

        public int BreathingType
        {
            get => source.Breathing.Type;
            set
            {
                source.Breathing.Type = (byte)value;
                OnPropertyChanged("BreathingType");
            }
        }

        public int BreathingSpeed
        {
            get => source.Breathing.Speed;
            set
            {
                source.Breathing.Speed = (byte)value;
                OnPropertyChanged("BreathingSpeed");
            }
        }

        public int BreathingIntensity
        {
            get => source.Breathing.Intensity;
            set
            {
                source.Breathing.Intensity = (byte)value;
                OnPropertyChanged("BreathingIntensity");
            }
        }

        /// <summary>
        /// Unlike the flickering list, this order is fixed at 3, 2, 1, 0 and ignores BreathingType,
        /// though the setter can replace it.
        /// </summary>
        public int[] BreathingSpeedValues
        {
            get; set;
        } = new int[] { 3, 2, 1, 0 };

        /// <summary>
        /// No values are cached; every property reads and writes the given setting on each access.
        /// </summary>
        public ColourEffectViewModel(ColourEffectSetting setting)
        {
            source = setting;
        }
    }
}
