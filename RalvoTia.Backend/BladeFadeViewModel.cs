/*
 * Backs the editor for one blade power-on or power-off fade, adding a sound choice to the fade
 * logic in BaseFadeViewModel. The chosen sound is stored only as a byte ID in the soundID setting
 * and is looked up in the current preset's sound font on every read.
 */
using System;
using System.Collections.Generic;

namespace RalvoTia.Backend
{
    public class BladeFadeViewModel : BaseFadeViewModel
    {
        SingleByteSetting soundID;

        public List<Sound> AllSounds { get; }

        public override FadeViewModel FadeVM { get; }

        public Sound SelectedSound
        {
            get => Saber.CurrentPreset.SoundFont.GetSoundByID(soundID.Value);
            set
            {
                // A null selection is ignored, so the stored ID stays unchanged.
                if (value != null) soundID.Value = (byte)value.ID;
            }
        }

        public BladeFadeViewModel(FadeSetting fadeSetting, List<Sound> sounds, SingleByteSetting soundID, bool fadeIn, Action fadeChangedAction = null) : base(fadeSetting, fadeIn)
        {
            AllSounds = new List<Sound>(sounds);
            this.soundID = soundID;

            NameMessage = fadeIn ? AppModel.PowerOnMessage : AppModel.PowerOffMessage;

            // The fade preview is built once, coloured with the blade's static colour, and passes
            // fadeChangedAction through.
            FadeVM = new FadeViewModel(fadeSetting, new ColourViewModel(Saber.CurrentPreset.BladeIllumination.StaticColour), fadeIn, fadeChangedAction);
        }
    }
}
