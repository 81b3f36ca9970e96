/*
 * Backs an Avalonia user control whose constructor loads its XAML-defined content.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public partial class EditColourView : UserControl
    {
        public EditColourView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
