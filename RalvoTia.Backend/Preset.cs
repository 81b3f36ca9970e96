/*
 * Holds one preset's settings and converts them to and from the saber's byte layouts: a 224-byte
 * EEPROM block, plus flash data made of a sound table and pulse descriptors. The constructor
 * gathers the Setting-typed properties by reflection. The EEPROM methods then loop over that list
 * so each setting reads or writes its own bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RalvoTia.Backend
{
    public class Preset
    {
        public bool IsInitialised { get; set; }

        public IlluminationSetting BladeIllumination { get; } = new IlluminationSetting(0, 0x200, false, 0);
        public HumSetting Hum { get; } = new HumSetting(4);
        public VolumeSetting SoundVolume { get; } = new VolumeSetting(7);

        public FadeSetting FadeIn { get; } = new FadeSetting(8);
        public SingleByteSetting FadeInSoundID { get; } = new SingleByteSetting(17);
        public FadeSetting FadeOut { get; } = new FadeSetting(18);
        public SingleByteSetting FadeOutSoundID { get; } = new SingleByteSetting(27);

        public ButtonSetting ButtonBehaviour { get; } = new ButtonSetting(28);

        public SingleByteSetting ClashSensitivity { get; } = new SingleByteSetting(32);
        public FlashSetting Clash { get; } = new FlashSetting(0x21, 8);
        public FlashSetting Deflect { get; } = new FlashSetting(0x3C, 6);
        public FlashSetting Tackle { get; } = new FlashSetting(0x55, 4);
        public DynamicColourSetting DynamicColour { get; } = new DynamicColourSetting(108);

        public SingleByteSetting SwingType { get; } = new SingleByteSetting(113);
        public StaticSwingSetting StaticSwing { get; } = new StaticSwingSetting(114, 8, 6);
        public SingleByteSetting DynamicSwingIncrement { get; } = new SingleByteSetting(133);
        public SmoothSwingSetting SmoothSwing { get; } = new SmoothSwingSetting(134, 6);

        public SingleByteSetting BladeBoostEnabled { get; } = new SingleByteSetting(155);

        public SaberOnCrystalSetting CrystalOn { get; } = new SaberOnCrystalSetting(160);
        public SaberOffCrystalSetting CrystalOff { get; } = new SaberOffCrystalSetting(192);

        public SoundFont SoundFont { get; set; } = new SoundFont();

        private List<Setting> Settings { get; } = new List<Setting>();

        public Preset()
        {
            // Picks every public property whose declared type derives from Setting, so a new
            // Setting property joins the list automatically. SoundFont and IsInitialised are not
            // included.
            var PISetting = typeof(Preset).GetProperties().Where(pi => typeof(Setting).IsAssignableFrom(pi.PropertyType));
            foreach (var pi in PISetting)
            {
                Settings.Add((Setting)pi.GetValue(this));
            }
        }

        public void FromFlashContents(byte[] table, byte[] bladeDesc, byte[] crysActDesc, byte[] crysInDesc)
        {
            // The SoundFont is replaced with one built from the table. The three descriptors are
            // copied into the existing PulseDescriptor arrays, each of which must have room for
            // its source.
            SoundFont = new SoundFont(table);
            bladeDesc.CopyTo(BladeIllumination.PulseDescriptor, 0);
            crysActDesc.CopyTo(CrystalOn.Illumination.PulseDescriptor, 0);
            crysInDesc.CopyTo(CrystalOff.Illumination.PulseDescriptor, 0);
        }

        public void FromEepromContents(byte[] input)
        {
            IsInitialised = true;
            // The block is copied into a zero-filled 224-byte buffer. A 160-byte non-crystal block
            // leaves bytes 160..223 at zero, which is where CrystalOn (160) and CrystalOff (192)
            // read. Input longer than 224 bytes makes CopyTo throw.
            var db = new byte[224];
            input.CopyTo(db, 0);
            foreach (var setting in Settings)
            {
                setting.FromPresetByteArray(db);
            }
        }

        public byte[] ToEepromContents()
        {
            byte[] output = new byte[224];
            foreach (var setting in Settings)
            {
                var illuminations = setting as IlluminationSetting;
                // For an illumination whose static colour is not RGB-only, its four parts are each
                // written at their own positions instead of the setting's whole byte array.
                if (illuminations != null && !illuminations.StaticColour.RGBOnly)
                {
                    illuminations.StaticColour.ToByteArray().CopyTo(output, illuminations.StaticColour.Position);
                    illuminations.ColourSource.ToByteArray().CopyTo(output, illuminations.ColourSource.Position);
                    illuminations.PulseStepCount.ToByteArray().CopyTo(output, illuminations.PulseStepCount.Position);
                    illuminations.Effect.ToByteArray().CopyTo(output, illuminations.Effect.Position);
                }
                else
                {
                    setting.ToByteArray().CopyTo(output, setting.Position);
                }
            }
            return output;
        }
    }
}
