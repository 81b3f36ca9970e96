/*
 * Avalonia control that loads its XAML markup when constructed and calls
 * PageLoadedInformer.PageLoaded whenever its Loaded event fires.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public class ClashPage : UserControl
    {
        public ClashPage()
        {
            InitializeComponent();
            Loaded += ClashPage_Loaded;
        }

        private void ClashPage_Loaded(object? sender, RoutedEventArgs e)
        {
            PageLoadedInformer.PageLoaded();
        }

        /// <summary>
        /// Passing false skips loading the markup.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
