/*
 * Builds a user control from its XAML markup and calls PageLoadedInformer.PageLoaded whenever the
 * control raises Loaded.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public class ButtonPage : UserControl
    {
        public ButtonPage()
        {
            this.InitializeComponent();

            Loaded += delegate
            {
                PageLoadedInformer.PageLoaded();
            };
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
