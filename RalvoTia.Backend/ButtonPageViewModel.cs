/*
 * Binds the current preset's button behaviours to the UI and keeps them consistent with each
 * other. The off-behaviour setter enables or disables the tackle and deflect buttons and forces
 * matching behaviours. The special-effect selector keeps only one of tackle or deflect nonzero and
 * switches SpecialEffectVM between the two flash editors built in the constructor. The enable
 * flags exist only in this view model and are derived by replaying the off-behaviour setter at
 * construction.
 */
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class ButtonPageViewModel : BaseViewModel
    {
        public int ButtonDeflectBehaviour
        {
            get => Saber.CurrentPreset.ButtonBehaviour.DeflectBehaviour.Value;
            set { Saber.CurrentPreset.ButtonBehaviour.DeflectBehaviour.Value = (byte)value; OnPropertyChanged(); }
        }

        public int ButtonTackleBehaviour
        {
            get => Saber.CurrentPreset.ButtonBehaviour.TackleBehaviour.Value;
            set { Saber.CurrentPreset.ButtonBehaviour.TackleBehaviour.Value = (byte)value; OnPropertyChanged(); }
        }

        public int ButtonLedBehaviour
        {
            get => Saber.CurrentPreset.ButtonBehaviour.LedBehaviour.Value;
            set { Saber.CurrentPreset.ButtonBehaviour.LedBehaviour.Value = (byte)value; OnPropertyChanged(); }
        }

        public int ButtonOffBehaviour
        {
            get => Saber.CurrentPreset.ButtonBehaviour.OffBehaviour.Value;
            set {
                // Off behaviours 0 and 1 leave only the long tackle press usable: a deflect
                // selection is switched to tackle and tackle behaviour is forced to 3. For
                // example, with deflect selected (1), setting 0 runs the SelectedSpecialEffect
                // setter, which zeroes deflect, and then tackle becomes 3.
                if (value == 0 || value == 1)
                {
                    DeflectButtonEnabled = false;
                    TackleSingleButtonEnabled = false;
                    TackleDoubleButtonEnabled = false;
                    TackleLongButtonEnabled = true;
                    if (SelectedSpecialEffect == 1)
                        SelectedSpecialEffect = 0;
                    if (ButtonTackleBehaviour != 3)
                        ButtonTackleBehaviour = 3;
                }
                else
                {
                    // Read before TackleLongButtonEnabled is cleared below, so leaving off
                    // behaviours 0 or 1 while tackle is selected resets tackle behaviour to 1.
                    if (SelectedSpecialEffect == 0 && TackleLongButtonEnabled)
                        ButtonTackleBehaviour = 1;

                    DeflectButtonEnabled = true;
                    TackleSingleButtonEnabled = true;
                    TackleDoubleButtonEnabled = true;
                    TackleLongButtonEnabled = false;
                }
                Saber.CurrentPreset.ButtonBehaviour.OffBehaviour.Value = (byte)value; OnPropertyChanged();
            }
        }
        
        public ICommand OpenTimingsCommand { get; }
        /// <summary>
        /// 0 shows the tackle editor; any other value shows the deflect editor.
        /// </summary>
        public FlashViewModel SpecialEffectVM => SelectedSpecialEffect == 0 ? tackleVM : deflectVM;
        public int SelectedSpecialEffect
        {
            get => selectedSpecialEffect;
            set
            {
                // Switching to an effect whose behaviour is 0 first raises it to 1, and then the
                // other effect's behaviour is zeroed, so only the selected one stays active.
                // Example: with tackle 2 and deflect 0, selecting 1 gives deflect 1 and tackle 0.
                if (selectedSpecialEffect == 0 && value == 1 && ButtonDeflectBehaviour == 0) ButtonDeflectBehaviour = 1;
                else if (selectedSpecialEffect == 1 && value == 0 && ButtonTackleBehaviour == 0) ButtonTackleBehaviour = 1;
                selectedSpecialEffect = value;
                if (selectedSpecialEffect == 1) ButtonTackleBehaviour = 0;
                if (selectedSpecialEffect == 0) ButtonDeflectBehaviour = 0;
                // SpecialEffectVM is computed from the selection, so its change must be announced
                // explicitly.
                OnPropertyChanged("SpecialEffectVM");
                OnPropertyChanged();
            }
        }
        public bool DeflectButtonEnabled
        {
            get => deflectButtonEnabled;
            set { deflectButtonEnabled = value; OnPropertyChanged(); }
        }

        public bool TackleSingleButtonEnabled
        {
            get => tackleSingleButtonEnabled;
            set { tackleSingleButtonEnabled = value; OnPropertyChanged(); }
        }

        public bool TackleDoubleButtonEnabled
        {
            get => tackleDoubleButtonEnabled;
            set { tackleDoubleButtonEnabled = value; OnPropertyChanged(); }
        }

        public bool TackleLongButtonEnabled
        {
            get => tackleLongButtonEnabled;
            set { tackleLongButtonEnabled = value; OnPropertyChanged(); }
        }
        
        private int selectedSpecialEffect;
        private bool deflectButtonEnabled;
        private bool tackleSingleButtonEnabled;
        private bool tackleDoubleButtonEnabled;
        private bool tackleLongButtonEnabled;
        private readonly FlashViewModel tackleVM;
        private readonly FlashViewModel deflectVM;

        public ButtonPageViewModel()
        {
            // Replaying the setter with the stored value derives the enable flags. At this point
            // selectedSpecialEffect is still 0 and TackleLongButtonEnabled is false, so for values
            // 0 and 1 it can only set tackle to 3, and for other values it changes no behaviour.
            ButtonOffBehaviour = ButtonOffBehaviour;
            // Sets the field directly rather than through the setter, so opening the page does not
            // rewrite the tackle or deflect behaviours.
            if (ButtonTackleBehaviour > 0)
                selectedSpecialEffect = 0;
            else selectedSpecialEffect = 1;
            // SpecialEffectVM returns null until both editors are assigned here.
            tackleVM = new FlashViewModel(Saber.CurrentPreset.Tackle, Saber.CurrentPreset.SoundFont.Tackles, AppModel.TackleCapitalMessage, AppModel.TackleHelpMessage, false);
            deflectVM = new FlashViewModel(Saber.CurrentPreset.Deflect, Saber.CurrentPreset.SoundFont.Deflects, AppModel.DeflectCapitalMessage, AppModel.DeflectHelpMessage, true);
            OpenTimingsCommand = new BaseCommand((o) => CustomWindowProvider.ModifyEditableVM(new ButtonTimingsViewModel()));
        }
    }
}
