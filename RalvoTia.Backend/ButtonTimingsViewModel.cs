/*
 * Edits the three button timing values on local fields copied from Saber.GeneralSettings and
 * writes them back as bytes only when the edit is accepted.
 */
using RalvoTia.Backend;

namespace RalvoTia.Backend
{
    public class ButtonTimingsViewModel : EditableViewModel
    {
        public int LongPressTime
        {
            get => longPressTime; 
            set
            {
                // As in the other two timing setters, out-of-range input is dropped but the change
                // is still announced, so a bound control re-reads and shows the value that was
                // kept. The bounds follow IsWithin.
                if (value.IsWithin(15, 100))
                    longPressTime = value;
                OnPropertyChanged();
            }
        }
        public int VeryLongPressTime
        {
            get => veryLongPressTime;
            set
            {
                if (value.IsWithin(5, 250))
                    veryLongPressTime = value;
                OnPropertyChanged();
            }
        }
        public int DoublePressTime
        {
            get => doublePressTime;
            set
            {
                if (value.IsWithin(10, 100))
                    doublePressTime = value;
                OnPropertyChanged();
            }
        }

        private int longPressTime;
        private int veryLongPressTime;
        private int doublePressTime;

        public ButtonTimingsViewModel() : base()
        {
            longPressTime = Saber.GeneralSettings.ButtonLongHoldlength.Value;
            veryLongPressTime = Saber.GeneralSettings.ButtonVeryLongHoldLength.Value;
            doublePressTime = Saber.GeneralSettings.ButtonDoubleClickMaxInterval.Value;
        }

        /// <summary>
        /// The settings are written before base.AcceptEdit runs. The setters' upper bounds are at
        /// most 250, which stays under byte's limit of 255.
        /// </summary>
        protected override void AcceptEdit(object obj)
        {
            Saber.GeneralSettings.ButtonLongHoldlength.Value = (byte)LongPressTime;
            Saber.GeneralSettings.ButtonVeryLongHoldLength.Value = (byte)VeryLongPressTime;
            Saber.GeneralSettings.ButtonDoubleClickMaxInterval.Value = (byte)DoublePressTime;
            base.AcceptEdit(obj);
        }
    }
}
