/*
 * Loads this control's markup when it is built, then calls PageLoadedInformer.PageLoaded whenever
 * the control raises Loaded.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;

namespace QuaraLin
{
    public class PresetPage : UserControl
    {
        public PresetPage()
        {
            this.InitializeComponent();
            this.Loaded += new EventHandler<RoutedEventArgs>((o, e) => PageLoadedInformer.PageLoaded());
        }
        /// <summary>
        /// Passing false skips the markup load, so the control keeps no content from it.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
