/*
 * Each property reads a byte field of the smooth-swing block, widened to int, and writes it back
 * cast to byte before raising a change notification for that property. Every get and set looks up
 * Saber.CurrentPreset at the time of the call, so the values follow whichever preset is current.
 * This class raises no notification of its own when the current preset changes.
 */
namespace RalvoTia.Backend
{
    /// <summary>
    /// Edits the current preset's smooth-swing block directly; every setter writes through to the
    /// saber model immediately, with no separate accept step.
    /// </summary>
    public class AdvancedSmoothSwingViewModel : EditableViewModel
    {
        /// <summary>
        /// Exposed as int for binding, but each setter casts to byte, so values outside 0-255 wrap
        /// (256 becomes 0).
        /// </summary>
        public int FrequencyModulationEnabled
        {
            get { return Saber.CurrentPreset.SmoothSwing.FrequencyModulationEnabled.Value; }
            // The notification is raised after the truncating write, so a listener that re-reads
            // the getter sees the stored byte: setting 300 reads back as 44.
            set { Saber.CurrentPreset.SmoothSwing.FrequencyModulationEnabled.Value = (byte)value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Edits the model's FrequencyModulationLowThreshold field; the model has no differently
        /// named field under this property's name.
        /// </summary>
        public int FrequencyModulationThreshold
        {
            get { return Saber.CurrentPreset.SmoothSwing.FrequencyModulationLowThreshold.Value; }
            // Negative input also wraps in the default unchecked context, so -1 is stored as 255.
            set { Saber.CurrentPreset.SmoothSwing.FrequencyModulationLowThreshold.Value = (byte)value; OnPropertyChanged(); }
        }
        public int FrequencyModulationIncrement
        {
            get { return Saber.CurrentPreset.SmoothSwing.FrequencyModulationIncrement.Value; }
            set { Saber.CurrentPreset.SmoothSwing.FrequencyModulationIncrement.Value = (byte)value; OnPropertyChanged(); }
        }
        public int VelocitySwitchEnabled
        {
            get { return Saber.CurrentPreset.SmoothSwing.VelocitySwitchEnabled.Value; }
            set { Saber.CurrentPreset.SmoothSwing.VelocitySwitchEnabled.Value = (byte)value; OnPropertyChanged(); }
        }
        public int VelocitySwitchThreshold
        {
            get { return Saber.CurrentPreset.SmoothSwing.VelocitySwitchThreshold.Value; }
            set { Saber.CurrentPreset.SmoothSwing.VelocitySwitchThreshold.Value = (byte)value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Edits VelocitySwitchCounterThreshold, whose name differs slightly from this property's.
        /// </summary>
        public int VelocitySwitchCountingThreshold
        {
            get { return Saber.CurrentPreset.SmoothSwing.VelocitySwitchCounterThreshold.Value; }
            set { Saber.CurrentPreset.SmoothSwing.VelocitySwitchCounterThreshold.Value = (byte)value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Edits SwitchLowThreshold; HighThreshold below likewise edits SwitchHighThreshold.
        /// </summary>
        public int LowThreshold
        {
            get { return Saber.CurrentPreset.SmoothSwing.SwitchLowThreshold.Value; }
            set { Saber.CurrentPreset.SmoothSwing.SwitchLowThreshold.Value = (byte)value; OnPropertyChanged(); }
        }
        public int HighThreshold
        {
            get { return Saber.CurrentPreset.SmoothSwing.SwitchHighThreshold.Value; }
            set { Saber.CurrentPreset.SmoothSwing.SwitchHighThreshold.Value = (byte)value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Edits the model's VolumeIncrement field. It is separate from
        /// FrequencyModulationIncrement above.
        /// </summary>
        public int Increment
        {
            get { return Saber.CurrentPreset.SmoothSwing.VolumeIncrement.Value; }
            set { Saber.CurrentPreset.SmoothSwing.VolumeIncrement.Value = (byte)value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Bound to the model's SwitchDelay field; the property name differs from the field it
        /// edits.
        /// </summary>
        public int MinimumSwitchTime
        {
            get { return Saber.CurrentPreset.SmoothSwing.SwitchDelay.Value; }
            set { Saber.CurrentPreset.SmoothSwing.SwitchDelay.Value = (byte)value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Bound to the model's DebounceThreshold field.
        /// </summary>
        public int ActivationThreshold
        {
            get { return Saber.CurrentPreset.SmoothSwing.DebounceThreshold.Value; }
            set { Saber.CurrentPreset.SmoothSwing.DebounceThreshold.Value = (byte)value; OnPropertyChanged(); }
        }
    }
}
