namespace RalvoTia.Backend
{
    /// <summary>
    /// Dynamic swing: the hum rises with the swing by one increment.
    /// </summary>
    public class DynamicSwingViewModel : BaseViewModel
    {
        public int Increment
        {
            // Stored as a signed byte (the view offers -50..50), so 251 reads back as -5.
            get => (sbyte)Saber.CurrentPreset.DynamicSwingIncrement.Value;
            set { Saber.CurrentPreset.DynamicSwingIncrement.Value = (byte)value; OnPropertyChanged(); }
        }
    }
}
