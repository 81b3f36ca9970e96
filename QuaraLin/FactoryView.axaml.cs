/*
 * Avalonia user control whose constructor loads its markup through InitializeComponent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using RalvoTia.Backend;
using SkiaSharp;
using Avalonia.Layout;

namespace QuaraLin
{
    public partial class FactoryView : UserControl
    {
        public FactoryView()
        {
            // Loads the markup; its compiled bindings expect a RestoreFactorySettingsViewModel as DataContext.
            InitializeComponent();
        }

        /// <summary>
        /// Passing false skips AvaloniaXamlLoader.Load, so the control gets none of its
        /// markup-defined content.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
