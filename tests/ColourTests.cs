/*
 * Shows an ImageColourPicker in a headless Avalonia window, clicks it, and compares the colour it
 * reports with the asset pixel SkiaSharp decodes at the same spot. One test keeps the picker at
 * its 250 px minimum inside a 222 px window and maps each click through the 300/250 scale,
 * allowing a small difference. The other first shows the picker tiny, then grows the window to the
 * asset's 300 px and expects exact pixels. The "Saber" collection keeps these tests from running
 * in parallel with the others in it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using QuaraLin;
using SkiaSharp;
using Xunit;

namespace RalvoTia.Tests
{
    [Collection("Saber")]
    public class ColourTests
    {
        [AvaloniaFact]
        public void WheelPicksThePixelUnderThePointerWhenArrangedSmallerThanDrawn()
        {
            // As on the crystal pages: at least 250 px drawn in 222 px of height.
            var asset = new Uri("avares://QuaraLin/Assets/bigwheel300x300.png");
            // The minimums make the picker 250 px tall although the window offers only 222, which
            // the assertion below confirms.
            var picker = new ImageColourPicker { MinWidth = 250, MinHeight = 250, Source = new Bitmap(AssetLoader.Open(asset)) };
            var window = new Window { Width = 300, Height = 222, Content = picker };
            window.Show();
            UiTests.Dispatcher();
            Assert.Equal(250, picker.Bounds.Height);

            var wheel = SKBitmap.Decode(AssetLoader.Open(asset));
            foreach (var local in new[] { new Point(60, 100), new Point(190, 160), new Point(230, 125) })
            {
                // Points are given in the picker's coordinates, while the window takes mouse
                // events in its own, so each point is translated first.
                var point = picker.TranslatePoint(local, window).Value;
                window.MouseDown(point, MouseButton.Left);
                window.MouseUp(point, MouseButton.Left);
                // The 300 px asset is drawn in 250 px, so the local point 190, 160 maps to asset
                // pixel 228, 192.
                var shown = wheel.GetPixel((int)(local.X * 300 / 250), (int)(local.Y * 300 / 250));
                var picked = picker.GetValue(ImageColourPicker.CurrentColorProperty);
                // Up to 6 per channel is accepted, since a scaled drawing need not place one asset
                // pixel exactly under the pointer.
                Assert.True(Math.Abs(shown.Red - picked.R) <= 6 && Math.Abs(shown.Green - picked.G) <= 6 && Math.Abs(shown.Blue - picked.B) <= 6, $"{local}: shown {shown}, picked {picked}");
            }
        }

        [AvaloniaFact]
        public void WheelDrawnAtTheAssetsSizeAfterTheWindowShrankPicksTheAssetsPixels()
        {
            var asset = new Uri("avares://QuaraLin/Assets/bigwheel300x300.png");
            var picker = new ImageColourPicker { Source = new Bitmap(AssetLoader.Open(asset)) };
            var window = new Window { Width = 40, Height = 40, Content = picker };
            window.Show();
            UiTests.Dispatcher();
            // Growing the window after it was shown at 40 px makes the picker lay out again at the
            // asset's own 300 px.
            window.Width = window.Height = 300;
            UiTests.Dispatcher();
            Assert.Equal(300, picker.Bounds.Height);

            // Drawn unscaled, the pick is the asset's own pixel, not one of a copy blurred by the
            // small size.
            var wheel = SKBitmap.Decode(AssetLoader.Open(asset));
            foreach (var local in new[] { new Point(150, 150), new Point(225, 29) })
            {
                window.MouseDown(local, MouseButton.Left);
                window.MouseUp(local, MouseButton.Left);
                // With no scaling and the picker filling the window, window and asset coordinates
                // coincide, so the match must be exact.
                var shown = wheel.GetPixel((int)local.X, (int)local.Y);
                Assert.Equal(Color.FromRgb(shown.Red, shown.Green, shown.Blue), picker.GetValue(ImageColourPicker.CurrentColorProperty));
            }
            window.Close();
        }
    }
}
