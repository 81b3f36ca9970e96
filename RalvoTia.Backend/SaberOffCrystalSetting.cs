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
        /// Offsets run b to b+24; the fade block covers b+13 to b+21 and MorphDuration follows at
        /// b+22, so resizing FadeSetting shifts every later field.
        /// </summary>
        public SaberOffCrystalSetting(int b) : base(b)
        {
            this.Enabled = new SingleByteSetting(b);
            // This record passes 98304 where the saber-on crystal passes 49152.
            this.Illumination = new IlluminationSetting(b + 1, 0, true, 98304);
            this.Intensity = new SingleByteSetting(b + 11);
            this.TransitionType = new SingleByteSetting(b + 12);
            
            this.FadeIn = new FadeSetting(b + 13);
            this.MorphDuration = new SingleByteSetting(b + 22);
            this.TransitionDelayMorphEnabled = new SingleByteSetting(b + 23);
            this.TransitionDelay100ms = new SingleByteSetting(b + 24);
        }
    }
}
