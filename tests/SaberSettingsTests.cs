/*
 * Shows the saber settings dialog in a headless window and clicks the − and + buttons of its first
 * two rows, automatic turn-off and gesture menu. Each row's shown text and the general-settings
 * bytes behind it are checked, including that a refused step writes nothing.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.VisualTree;
using QuaraLin;
using RalvoTia.Backend;
using Xunit;

namespace RalvoTia.Tests
{
    [Collection("Saber")]
    public class SaberSettingsTests
    {
        // General settings in the stand-in's memory file: EEPROM 960..991.
        const int AutomaticTurnOff = 960 + 24, GestureMenu = 960 + 25;

        [AvaloniaFact]
        public async Task TurnOffAndGestureMenuRowsWriteTheGeneralSettingsWithinTheirLimits()
        {
            var memory = SaberTests.Memory(160, 6);
            // The turn-off byte 29 is shown as 290, as the first assertion shows.
            memory[AutomaticTurnOff] = 29;
            memory[GestureMenu] = 2;
            using var saber = new SaberStandIn(memory);
            var vm = await SaberTests.Connect(saber, "3.0");
            vm.OpenSettingsCommand.Execute(null);
            ((AppSettingsViewModel)vm.OverlayVM).OpenSaberSettingsCommand.Execute(null);
            var window = new Window { Content = Assert.IsType<SaberSettingsViewModel>(vm.OverlayVM) };
            window.Show();
            UiTests.Dispatcher();
            var rows = window.GetVisualDescendants().OfType<ValueControlPack>().ToList();
            Assert.Equal(new[] { "290", "2" }, rows.Take(2).Select(Shown));

            // + twice: 30 (300 s) is the most, 31 is refused; − twice: 1 s is the least, 0 s gives 1 s.
            Press(window, rows[0], 1, 1);
            Press(window, rows[1], 0, 0);

            Assert.Equal(new[] { "300", "1" }, rows.Take(2).Select(Shown));
            // Turn-off ends at 30 and gesture menu at 1, the bytes right after each other.
            Assert.Equal(new byte[] { 30, 1 }, saber.Memory.Skip(AutomaticTurnOff).Take(2));
            // One write at offset 24: the second + press, refused at the limit, sent nothing.
            Assert.Equal(1, saber.Count("write general settings offset 24, 1 bytes"));
            window.Close();
        }

        /// <summary>
        /// Each row must hold exactly one TextBlock, its value; Single throws otherwise.
        /// </summary>
        static string Shown(ValueControlPack row) => row.GetVisualDescendants().OfType<TextBlock>().Single().Text;

        /// <summary>
        /// Clicks the row's − (0) or + (1) button, in turn.
        /// </summary>
        static void Press(Window window, ValueControlPack row, params int[] buttons)
        {
            foreach (var button in buttons)
            {
                var target = row.GetVisualDescendants().OfType<LHButton>().ElementAt(button);
                // The click lands on the button's centre, translated into the window's coordinates
                // where mouse events are given.
                var point = target.TranslatePoint(new Point(target.Bounds.Width / 2, target.Bounds.Height / 2), window).Value;
                window.MouseDown(point, MouseButton.Left);
                window.MouseUp(point, MouseButton.Left);
                // Each press is handled before the next, so the second press sees the value the
                // first one set.
                UiTests.Dispatcher();
            }
        }
    }
}
