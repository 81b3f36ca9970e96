using System.Windows.Input;

namespace RalvoTia.Backend
{
    /// <summary>
    /// The colour editor: works on a copy with the target's limits and writes it back on accept.
    /// </summary>
    public class EditColourViewModel : EditableViewModel
    {
        private readonly ColourViewModel target;

        public ColourViewModel Colour { get; }

        /// <summary>
        /// A few plain colours to start from; picking one copies it into Colour.
        /// </summary>
        public List<ColourViewModel> QuickColours { get; } = new List<ColourViewModel>
        {
            new ColourViewModel(255, 0, 0, 0),
            new ColourViewModel(255, 128, 0, 0),
            new ColourViewModel(255, 255, 0, 0),
            new ColourViewModel(0, 255, 0, 0),
            new ColourViewModel(0, 255, 255, 0),
            new ColourViewModel(0, 0, 255, 0),
            new ColourViewModel(255, 0, 255, 0),
            new ColourViewModel(255, 255, 255, 0),
        };

        public ICommand SelectQuickColourCommand { get; }

        public EditColourViewModel(ColourViewModel target)
        {
            this.target = target;
            Colour = new ColourViewModel(new ColourSetting(1337, target.MaxTotal, target.RGBOnly));
            Colour.SetColour((byte)target.R, (byte)target.G, (byte)target.B, (byte)target.W);
            SelectQuickColourCommand = new BaseCommand((o) =>
            {
                if (o is ColourViewModel quick) Colour.SetColour((byte)quick.R, (byte)quick.G, (byte)quick.B, (byte)quick.W, true);
            });
        }

        protected override void AcceptEdit(object result)
        {
            target.SetColour((byte)Colour.R, (byte)Colour.G, (byte)Colour.B, (byte)Colour.W, true);
            base.AcceptEdit(result);
        }
    }
}
