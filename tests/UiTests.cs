using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Logging;
using Avalonia.LogicalTree;
using Avalonia.VisualTree;
using System.Reflection;
using QuaraLin;
using RalvoTia.Backend;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(RalvoTia.Tests.TestApp))]

namespace RalvoTia.Tests
{
    public class TestApp
    {
        public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>()
            .UseSkia()
            .UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false })
            .AfterSetup(_ => Logger.Sink = LogCollector.Instance);
    }

    /// <summary>
    /// Keeps what Avalonia logs at warning level and above, binding errors among them.
    /// </summary>
    public class LogCollector : ILogSink
    {
        public static readonly LogCollector Instance = new LogCollector();
        public readonly List<string> Lines = new List<string>();
        public bool IsEnabled(LogEventLevel level, string area) => level >= LogEventLevel.Warning;
        public void Log(LogEventLevel level, string area, object source, string messageTemplate) => Log(level, area, source, messageTemplate, Array.Empty<object>());
        public void Log(LogEventLevel level, string area, object source, string messageTemplate, params object[] propertyValues)
        {
            // A path that meets a null on its way (no sound being edited yet) is not a fault.
            if (propertyValues.Contains("Value is null.")) return;
            lock (Lines) Lines.Add($"[{area}] {source?.GetType().Name}: {messageTemplate} {string.Join(" | ", propertyValues)}");
        }
    }

    [Collection("Saber")]
    public class UiTests
    {
        static readonly (string Page, Type View)[] Pages =
        {
            ("0", typeof(FadePage)), ("1", typeof(IdlePage)), ("2", typeof(SwingPage)), ("3", typeof(ClashPage)), ("4", typeof(ButtonPage)),
            ("5", typeof(CrystalOnPage)), ("6", typeof(PresetPage)), ("7", typeof(StatisticsPage)), ("8", typeof(CrystalOffPage)),
        };

        [AvaloniaFact]
        public async Task DesktopMenuOpensEveryPage()
        {
            SaberLink.Wire();
            var vm = new DesktopMainViewModel();
            var window = new MainDesktopView { DataContext = vm };
            window.Show();
            // The splash opens the menu, passes three pages, then fades out.
            for (var i = 0; i < 50 && vm.SplashOpacity != 0; i++)
                await Task.Delay(100);
            Dispatcher();
            Assert.True(vm.SplashOpacity == 0, $"{vm.IsHamburgerOpen} {vm.CurrentPageVM} {vm.LogoWidth} {window.IsLoaded}");
            Assert.False(vm.IsHamburgerOpen);
            LogCollector.Instance.Lines.Clear();

            foreach (var (page, view) in Pages)
            {
                vm.OpenPageCommand.Execute(page);
                Dispatcher();
                Assert.True(window.GetVisualDescendants().Any(v => v.GetType() == view), view.Name + string.Join("\n", LogCollector.Instance.Lines));
                vm.BackCommand.Execute(null);
                Dispatcher();
            }
            Assert.True(LogCollector.Instance.Lines.Count == 0, string.Join("\n", LogCollector.Instance.Lines));

            // The presets page's selector switches the saber's preset.
            vm.OpenPageCommand.Execute("6");
            for (var i = 0; i < 5; i++) { await Task.Delay(100); Dispatcher(); }
            var second = window.GetVisualDescendants().OfType<PresetSelector>().First().GetVisualDescendants().OfType<LHRadioPanel>().First(b => b.ID == 1);
            var point = second.TranslatePoint(new Point(second.Bounds.Width / 2, second.Bounds.Height / 2), window).Value;
            window.MouseDown(point, Avalonia.Input.MouseButton.Left);
            window.MouseUp(point, Avalonia.Input.MouseButton.Left);
            Assert.Equal(1, vm.SelectedPresetNumber);
            Saber.CurrentPresetNumber = 0;
            // Later tests change the saber off the UI thread; a view left open would take those changes.
            window.Close();
        }

        /// <summary>
        /// A phone's host: it keeps the one view that App puts into MainView. Avalonia's reference
        /// assembly lets no class implement the lifetime, so a proxy made at run time does.
        /// </summary>
        public class SingleViewHost : DispatchProxy
        {
            Control mainView;
            protected override object Invoke(MethodInfo method, object[] args) => method.Name == "set_MainView" ? mainView = (Control)args[0] : mainView;
        }

        [AvaloniaFact]
        public void MobileMenuOpensAPage()
        {
            SaberLink.Wire();
            var host = DispatchProxy.Create<ISingleViewApplicationLifetime, SingleViewHost>();
            // The headless platform has set the running App up already, and Avalonia allows no new
            // lifetime after that.
            var lifetime = typeof(Application).GetField("_applicationLifetime", BindingFlags.Instance | BindingFlags.NonPublic);
            var headless = lifetime.GetValue(Application.Current);
            lifetime.SetValue(Application.Current, host);
            Application.Current.OnFrameworkInitializationCompleted();
            lifetime.SetValue(Application.Current, headless);
            var window = new Window { Content = host.MainView };
            window.Show();
            Dispatcher();

            var clashes = window.GetVisualDescendants().OfType<MenuButton>().First(b => "3".Equals(b.CommandParameter));
            clashes.Command.Execute(clashes.CommandParameter);
            Dispatcher();

            Assert.IsType<MainMobileView>(host.MainView);
            Assert.Contains(window.GetVisualDescendants(), v => v is ClashPage);
            window.Close();
        }

        [AvaloniaFact]
        public void StatisticsBarsFollowNewHighestValuesAndWidth()
        {
            // Swings 5 of deflects 8; red 50 s of white 100 s.
            var stats = new byte[38];
            (stats[0], stats[6], stats[14], stats[26]) = (5, 8, 50, 100);
            Saber.Statistics.FromByteArray(stats);
            var page = new StatisticsPage { DataContext = new StatisticsPageViewModel() };
            var window = new Window { Width = 450, Height = 740, Content = page };
            window.Show();
            Dispatcher();
            var swings = page.GetVisualDescendants().OfType<GraphBarHorizontal>().ElementAt(1);
            var red = page.GetVisualDescendants().OfType<GraphBarVertical>().First();

            // A reconnect gives the shown page a new view model: deflects 20, white 200 s.
            (stats[6], stats[26]) = (20, 200);
            Saber.Statistics.FromByteArray(stats);
            page.DataContext = new StatisticsPageViewModel();
            Dispatcher();
            Assert.Equal(red.Bounds.Height * 50 / 200, red.GetValue(GraphBarVertical.BarHeightProperty), 3);
            Assert.Equal(swings.Bounds.Width * 0.8 * 5 / 20, swings.GetValue(GraphBarHorizontal.BarWidthProperty), 3);
            window.Width = 600;
            Dispatcher();
            Assert.Equal(swings.Bounds.Width * 0.8 * 5 / 20, swings.GetValue(GraphBarHorizontal.BarWidthProperty), 3);
            // Later tests update the statistics off the UI thread.
            page.DataContext = null;
            window.Close();
        }

        [AvaloniaFact]
        public void PresetSelectorNumbersButtonsPastSix()
        {
            var selector = new PresetSelector { [PresetSelector.MaxCountProperty] = 7 };
            Assert.Equal("7", selector.GetLogicalDescendants().OfType<LHRadioPanel>().Last().Content);
        }

        [Fact]
        public void HexToBrushConverterTurnsNoStringIntoNull()
        {
            Assert.Null(new HexToBrushConverter().Convert(null, typeof(Avalonia.Media.IBrush), null, System.Globalization.CultureInfo.InvariantCulture));
        }

        internal static void Dispatcher()
        {
            Avalonia.Threading.Dispatcher.UIThread.RunJobs();
            AvaloniaHeadlessPlatform.ForceRenderTimerTick();
            Avalonia.Threading.Dispatcher.UIThread.RunJobs();
        }
    }
}
