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
        /// Each member sits at a fixed byte offset from position: bind bytes at position,
        /// position+11, position+21 and position+31, with the illumination and fade blocks filling
        /// the gaps, so the record spans 32 bytes.
        /// </summary>
        public SaberOnCrystalSetting(int position) : base(position)
        {
            this.BindToMainColour = new SingleByteSetting(position);
            // The last argument differs from the saber-off crystal, which passes 98304; it is kept
            // per record type.
            this.Illumination = new IlluminationSetting(position + 1, 0, true, 49152);
            this.FadeInBind = new SingleByteSetting(position + 11);
            this.FadeIn = new FadeSetting(position + 12);
            this.FadeOutBind = new SingleByteSetting(position + 21);
            this.FadeOut = new FadeSetting(position + 22);
            this.ClashBind = new SingleByteSetting(position + 31);
        }


    }
}
