/*
 * Wraps one saved preset as a byte image and offers commands that, after a confirmation dialog,
 * delete it or upload it to the connected saber. The image is built either from a file's bytes or
 * from a live Preset plus its generated pulse and sound data. The properties below slice fixed
 * regions out of that image. Confirmed actions go through PresetManager.RemovePreset and
 * Saber.UploadManagerPreset on this instance.
 */
using System.Text;
using System.Windows.Input;

namespace RalvoTia.Backend
{
    public class ManagerPreset : EditableViewModel
    {
        /// <summary>
        /// 160 bytes for a non-crystal preset; both constructors raise it to 224 for a crystal
        /// preset.
        /// </summary>
        private uint PresetActualSize = 32 * 5;

        public ICommand AskDeletePresetCommand { get; }
        public ICommand AskUploadPresetCommand { get; }

        public byte[] Contents { get; }
        /// <summary>
        /// Image layout: byte 0 is the crystal flag and 1..200 the comment. The EEPROM block starts
        /// at 256 and the blade pulse at 512. Crystal-on starts at 8704 (34*256), crystal-off at
        /// 16896 (66*256) and the 4096-byte sound table at 25088 (98*256), giving 29184 bytes in
        /// all. Each pulse region is 8192 bytes, and its first 256 bytes are its descriptor.
        /// </summary>
        public byte[] EepromContents => Contents.SubArray(256, PresetActualSize);
        public byte[] PulseEffectDescriptor => Contents.SubArray(512, 256);
        public byte[] PulseEffectContents => Contents.SubArray(512, 8192);
        public byte[] CrystalOnPulseEffectDescriptor => Contents.SubArray(34 * 256, 256);
        public byte[] CrystalOnPulseEffectContents => Contents.SubArray(34 * 256, 8192);
        public byte[] CrystalOffPulseEffectDescriptor => Contents.SubArray(66 * 256, 256);
        public byte[] CrystalOffPulseEffectContents => Contents.SubArray(66 * 256, 8192);
        public byte[] SoundTable => Contents.SubArray(98 * 256, 4096);

        public string Name { get; }
        public bool HasCrystal { get; }
        public string Comment { get; }
        public string Path { get; }

        /// <summary>
        /// Requires an exact crystal match in both directions. UploadManagerPreset's own check is
        /// looser: it only rejects a crystal preset on a non-crystal saber.
        /// </summary>
        public bool CanUpload => Saber.Interaction.IsConnected && HasCrystal == Saber.HasCrystal;

        private void AskDeletePreset(object obj)
        {
            // The parameter only gates the command; the confirmed action deletes this instance,
            // not obj.
            if (!(obj is ManagerPreset))
            {
                return;
            }

            CustomWindowProvider.ModifyEditableVM.Invoke(new QuestionViewModel(AppModel.AskDeletePresetMessage, () =>
            {
                DeletePreset();
            }));
        }

        private void DeletePreset()
        {
            PresetManager.RemovePreset(this);
        }

        private void AskUploadPreset(object obj)
        {
            if (!(obj is ManagerPreset))
            {
                return;
            }

            CustomWindowProvider.ModifyEditableVM.Invoke(new QuestionViewModel(AppModel.AskUploadPresetMessage, () =>
            {
                // Pulse and sound data are written to the slot at Saber.CurrentPresetNumber.
                Saber.UploadManagerPreset(this);
            }));
        }

        public ManagerPreset(string name)
        {
            Name = name;

            AskUploadPresetCommand = new BaseCommand(AskUploadPreset);
            AskDeletePresetCommand = new BaseCommand(AskDeletePreset);
        }

        /// <summary>
        /// Reads a preset file's bytes, which must number at least 201 for the comment scan.
        /// Contents keeps a reference to input itself. HasCrystal comes from byte 0 of the file,
        /// not from the connected saber.
        /// </summary>
        public ManagerPreset(byte[] input, string name, string path)
            : this(name)
        {
            HasCrystal = input[0] == 12;
            if (HasCrystal)
            {
                PresetActualSize = 32 * 7;
            }
            // Comment is null-terminated within bytes 1..200; if no zero is found, the comment
            // fills all 200 bytes.
            int commentEnd = 200;
            for (int i = 1; i < 201; i++)
            {
                if (input[i] == 0)
                {
                    // commentEnd is i - 1, the count of bytes from 1 up to the terminator; a
                    // terminator at 1 gives a length of 0.
                    commentEnd = i - 1;
                    break;
                }
            }
            Comment = System.Text.Encoding.UTF8.GetString(input, 1, commentEnd);

            Path = path;
            Contents = input;
        }

        public ManagerPreset(Preset input, string name, string comment)
            : this(name)
        {
            // 29184 zero-filled bytes. Gaps and the comment area stay 0 unless written below, so a
            // zero at byte 1 reads back as an empty comment.
            Contents = new byte[98 * 256 + 4096];
            input.ToEepromContents().CopyTo(Contents, 256);
            new PulseViewModel(input.BladeIllumination).GenerateFlashContents().CopyTo(Contents, 512);
            new PulseViewModel(input.CrystalOn.Illumination).GenerateFlashContents().CopyTo(Contents, 34 * 256);
            new PulseViewModel(input.CrystalOff.Illumination).GenerateFlashContents().CopyTo(Contents, 66 * 256);
            input.SoundFont.BaseSoundTable.CopyTo(Contents, 98 * 256);
            // Comments longer than 200 bytes are not written, but Comment still keeps the
            // full text.
            if (comment != null && comment != "" && Encoding.UTF8.GetByteCount(comment) <= 200)
            {
                byte[] commentContents = Encoding.UTF8.GetBytes(comment);
                for (int i = 0; i < commentContents.Length; i++)
                {
                    Contents[1 + i] = commentContents[i];
                }
            }
            // Name is already set by the chained constructor, so the path can be built here.
            // Nothing is written to disk yet; PresetManager.AddPreset writes Contents to Path.
            Path = PresetManager.MakePath(this);
            Comment = comment;
            // The crystal flag follows the connected saber, not the Preset passed in. Without a
            // crystal, byte 0 stays 0 and EepromContents stays 160 bytes.
            HasCrystal = Saber.HasCrystal;
            if (HasCrystal)
            {
                Contents[0] = 12;
                PresetActualSize = 32 * 7;
            }
        }
    }
}
