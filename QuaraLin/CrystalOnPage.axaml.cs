/*
 * Avalonia user control that loads its XAML markup when constructed and calls
 * PageLoadedInformer.PageLoaded on each Loaded event.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia.Interactivity;

namespace QuaraLin
{
    public partial class CrystalOnPage : UserControl
    {
        public CrystalOnPage()
        {
            InitializeComponent();
            Loaded += (o, e) =>
            {
                PageLoadedInformer.PageLoaded();
            };
        }

        /// <summary>
        /// Passing false skips loading the markup, so the control gets no XAML-defined content.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
