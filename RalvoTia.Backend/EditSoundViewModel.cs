/*
 * Pairs a sound with a second ObservableSound, which is built around a new Sound made from the
 * original's Source and uses the same FlashEvent. Both remain reachable for the view.
 */
namespace RalvoTia.Backend
{
    public class EditSoundViewModel: BaseViewModel
    {
        private ObservableSound originalSoundVM;
        private ObservableSound newSoundVM;

        public ObservableSound OriginalSoundVM => originalSoundVM;
        public ObservableSound NewSoundVM => newSoundVM;

        public EditSoundViewModel(ObservableSound sound)
        {
            originalSoundVM = sound;
            newSoundVM = new ObservableSound(new Sound(sound.Source), sound.FlashEvent);
        }
    }
}
