namespace RalvoTia.Backend
{
    public class SaberOnCrystalSetting : MultiSetting
    {
        public SingleByteSetting BindToMainColour { get; private set; }
        public IlluminationSetting Illumination { get; private set; }
        public SingleByteSetting FadeInBind { get; private set; }
        public FadeSetting FadeIn { get; private set; }
        public SingleByteSetting FadeOutBind { get; private set; }
        public FadeSetting FadeOut { get; private set; }
        public SingleByteSetting ClashBind { get; private set; }




        /// <summary>
        /// Each member sits at a fixed byte offset from b: bind bytes at b, b+11, b+21 and b+31,
        /// with the illumination and fade blocks filling the gaps, so the record spans 32 bytes.
        /// </summary>
        public SaberOnCrystalSetting(int b) : base(b)
        {
            this.BindToMainColour = new SingleByteSetting(b);
            // The last argument differs from the saber-off crystal, which passes 98304; it is kept
            // per record type.
            this.Illumination = new IlluminationSetting(b + 1, 0, true, 49152);
            this.FadeInBind = new SingleByteSetting(b + 11);
            this.FadeIn = new FadeSetting(b + 12);
            this.FadeOutBind = new SingleByteSetting(b + 21);
            this.FadeOut = new FadeSetting(b + 22);
            this.ClashBind = new SingleByteSetting(b + 31);
        }


    }
}
