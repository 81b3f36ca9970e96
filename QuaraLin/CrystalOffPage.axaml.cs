/*
 * Loads the page's XAML, finds its Panel named This, and calls PageLoadedInformer.PageLoaded on
 * every Loaded event.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Interactivity;
using RalvoTia.Backend;
using Avalonia.LogicalTree;
using Avalonia;
using Avalonia.Controls.Primitives;

namespace QuaraLin
{
    public class CrystalOffPage : UserControl
    {
        internal global::Avalonia.Controls.Panel This;

        public CrystalOffPage()
        {
            InitializeComponent();

            this.Loaded += (o, e) =>
            {
                PageLoadedInformer.PageLoaded();
            };
        }
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);

            var nameScope = this.FindNameScope();
            this.This = nameScope?.Find<global::Avalonia.Controls.Panel>("This");


        }
    }
}
