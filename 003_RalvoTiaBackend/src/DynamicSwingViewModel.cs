namespace RalvoTia.Backend
{
    /// <summary>
    /// Dynamic swing: the hum rises with the swing by one increment.
    /// </summary>
    public class DynamicSwingViewModel : BaseViewModel
    {
        public int Increment
        {
            get => Saber.CurrentPreset.DynamicSwingIncrement.Value;
            set { Saber.CurrentPreset.DynamicSwingIncrement.Value = (byte)value; OnPropertyChanged(); }
        }
    }
}
