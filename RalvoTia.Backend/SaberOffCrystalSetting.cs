/*
 * Maps a saber-off crystal record onto fixed byte offsets from a caller-supplied position. Each
 * single-byte field and each composite illumination or fade block is built at its own starting
 * byte.
 */
namespace RalvoTia.Backend
{
    public class SaberOffCrystalSetting : MultiSetting
    {
        public SingleByteSetting Enabled { get; private set; }
        public IlluminationSetting Illumination { get; private set; }
        public SingleByteSetting Intensity { get; private set; }
        public SingleByteSetting TransitionType { get; private set; }
        public FadeSetting FadeIn { get; private set; }
        public SingleByteSetting MorphDuration { get; private set; }
        public SingleByteSetting TransitionDelayMorphEnabled { get; private set; }
        public SingleByteSetting TransitionDelay100ms { get; private set; }





        /// <summary>
        /// Offsets run position to position+24; the fade block covers position+13 to position+21
        /// and MorphDuration follows at position+22, so resizing FadeSetting shifts every later
        /// field.
        /// </summary>
        public SaberOffCrystalSetting(int position) : base(position)
        {
            this.Enabled = new SingleByteSetting(position);
            // The illumination block starts at position+1 and Intensity follows at position+11,
            // which leaves ten bytes for it. Its remaining constructor arguments are passed
            // through unchanged.
            this.Illumination = new IlluminationSetting(position + 1, 0, true, 98304);
            this.Intensity = new SingleByteSetting(position + 11);
            this.TransitionType = new SingleByteSetting(position + 12);
            
            this.FadeIn = new FadeSetting(position + 13);
            this.MorphDuration = new SingleByteSetting(position + 22);
            this.TransitionDelayMorphEnabled = new SingleByteSetting(position + 23);
            // The last byte is at position+24, so the record is 25 bytes long.
            this.TransitionDelay100ms = new SingleByteSetting(position + 24);
        }
    }
}
