using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Controls.Primitives;
using Avalonia.Styling;
using Environment = System.Environment;
using Avalonia.Media.Immutable;

namespace QuaraLin
{
    /// <summary>
    /// Code-behind for the side menu; every button sends its section number to the view model's
    /// shared OpenPageCommand.
    /// </summary>
    public class Menu : UserControl
    {
        public Menu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips loading the markup, leaving the control without its buttons or
        /// bindings.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
