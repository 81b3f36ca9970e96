namespace RalvoTia.Backend
{
    /// <summary>
    /// The colour editor: works on a copy with the target's limits and writes it back on accept.
    /// </summary>
    public class EditColourViewModel : EditableViewModel
    {
        private readonly ColourViewModel target;

        public ColourViewModel Colour { get; }

        public EditColourViewModel(ColourViewModel target)
        {
            this.target = target;
            Colour = new ColourViewModel(new ColourSetting(1337, target.MaxTotal, target.RGBOnly));
            Colour.SetColour((byte)target.R, (byte)target.G, (byte)target.B, (byte)target.W);
        }

        protected override void AcceptEdit(object result)
        {
            target.SetColour((byte)Colour.R, (byte)Colour.G, (byte)Colour.B, (byte)Colour.W, true);
            base.AcceptEdit(result);
        }
    }
}
