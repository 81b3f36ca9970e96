using System.Collections.ObjectModel;
using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// The sounds of one sound set: the first UsedCount slots are in use. Page 1 edits one sound of
    /// the set; confirming writes it into the sound table on the saber.
    /// </summary>
    public class SoundSetViewModel : BaseViewModel
    {
        private readonly SoundSetSetting source;
        private EditSoundViewModel editSoundVM;

        public List<ObservableSound> AvailableSounds { get; }
        public ObservableCollection<SoundItemViewModel> Sounds { get; } = new ObservableCollection<SoundItemViewModel>();

        public bool CanAddSound => source.UsedCount.Value < source.MaxCount && AvailableSounds.Count > 0;
        public bool CanRemoveSound => source.UsedCount.Value > 0;

        public ICommand AddSoundCommand { get; }
        public ICommand RemoveSoundCommand { get; }
        public ICommand EditSoundCommand { get; }
        public ICommand ConfirmEditCommand { get; }
        public ICommand CancelEditCommand { get; }

        public EditSoundViewModel EditSoundVM
        {
            get => editSoundVM;
            private set { editSoundVM = value; OnPropertyChanged(); }
        }

        public SoundSetViewModel(SoundSetSetting setting, List<Sound> sounds, FlashSetting flashEvent = null)
        {
            source = setting;
            AvailableSounds = sounds.Select(s => new ObservableSound(s, flashEvent)).ToList();
            AddSoundCommand = new BaseCommand(AddSound);
            RemoveSoundCommand = new BaseCommand(RemoveSound);
            EditSoundCommand = new BaseCommand(EditSound);
            ConfirmEditCommand = new BaseCommand(ConfirmEdit);
            CancelEditCommand = new BaseCommand((o) => PageSelector = 0);
            LoadSounds();
        }

        private void LoadSounds()
        {
            Sounds.Clear();
            for (var i = 0; i < source.UsedCount.Value && i < source.MaxCount; i++)
                Sounds.Add(new SoundItemViewModel(this, source.SoundIDs[i]));
            OnPropertyChanged("CanAddSound");
            OnPropertyChanged("CanRemoveSound");
        }

        private void AddSound(object obj)
        {
            if (!CanAddSound) return;
            // The new slot starts with the first sound of the group; its ID is written before the
            // count so the saber never counts an unset slot.
            source.SoundIDs[source.UsedCount.Value].Value = (byte)AvailableSounds[0].Source.ID;
            source.UsedCount.Value++;
            LoadSounds();
            CustomWindowProvider.AutoScrollToEnd();
        }

        private void RemoveSound(object obj)
        {
            if (!CanRemoveSound) return;
            source.UsedCount.Value--;
            LoadSounds();
        }

        private void EditSound(object obj)
        {
            var sound = (obj as SoundItemViewModel)?.SelectedSound;
            if (sound == null) return;
            EditSoundVM = new EditSoundViewModel(sound);
            PageSelector = 1;
        }

        private void ConfirmEdit(object obj)
        {
            // The edited copy keeps the original's ID and address, so its row replaces the
            // original's in the preset's sound table.
            EditSoundVM.OriginalSoundVM.Source.FromTableArrayShort(EditSoundVM.NewSoundVM.Source.ToTableArray());
            Saber.UploadCurrentPresetSoundTable();
            // The original's flash changed in place, so its speed and colours are announced again.
            EditSoundVM.OriginalSoundVM.Refresh();
            foreach (var colour in EditSoundVM.OriginalSoundVM.Colours)
                colour.Refresh();
            PageSelector = 0;
        }
    }

    /// <summary>
    /// One used slot of a sound set.
    /// </summary>
    public class SoundItemViewModel : BaseViewModel
    {
        private readonly SoundSetViewModel parent;
        private readonly SingleByteSetting soundID;

        public SoundSetViewModel Parent => parent;
        public List<ObservableSound> AvailableSounds => parent.AvailableSounds;
        public bool HasSound => SelectedSound != null;

        public ObservableSound SelectedSound
        {
            get => parent.AvailableSounds.FirstOrDefault(s => s.Source.ID == soundID.Value);
            set
            {
                if (value == null) return;
                soundID.Value = (byte)value.Source.ID;
                OnPropertyChanged();
                OnPropertyChanged("HasSound");
            }
        }

        public SoundItemViewModel(SoundSetViewModel parent, SingleByteSetting soundID)
        {
            this.parent = parent;
            this.soundID = soundID;
        }
    }
}
