/*
 * Checks clash-sound previews, sound editing and the blade-sounds page's scrolling against a
 * connected emulator. Memory comes from ClashMemory or SaberTests.Memory, and the connection is
 * made through SaberTests.Connect. Previews are judged by the preview and play lines the emulator
 * prints.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.VisualTree;
using QuaraLin;
using RalvoTia.Backend;
using Xunit;

namespace RalvoTia.Tests
{
    [Collection("Saber")]
    public class SoundTests
    {
        /// <summary>
        /// A restored saber whose current preset 1 has one clash sound (ID 3, the first clash) in the
        /// given flash mode, a static flash of timing 4 in red, green and blue, and, in its sound
        /// table, an adaptive flash of timing 2 in white (W 50, 60, 70) for that sound.
        /// </summary>
        static byte[] ClashMemory(int presetSize, int presets, byte mode)
        {
            var memory = SaberTests.Memory(presetSize, presets);
            // The file grows to two 4096-byte flash pages from Flash + 147456, so the sound
            // table's second page exists.
            Array.Resize(ref memory, SaberStandIn.Flash + 147456 + 8192);
            var clash = new byte[] { 4, 4, 4, 4, 4, 0, 0, 0, 200, 0, 0, 150, 0, 0, 100, 0, 0, mode, 1, 3 };
            // Preset 1 starts at presetSize, and the clash block sits 33 bytes into it.
            clash.CopyTo(memory, presetSize + 33);
            var row = new byte[] { 2, 2, 2, 2, 2, 50, 0, 0, 0, 60, 0, 0, 0, 70, 0, 0, 0 };
            // Rows are 26 bytes long, one per sound ID. Sound 3's row starts at 4096 + 78 on the
            // second page, and these bytes go 9 bytes into it.
            row.CopyTo(memory, SaberStandIn.Flash + 147456 + 4096 + 3 * 26 + 9);
            return memory;
        }

        [Fact]
        public async Task PlayingAClashSoundShowsTheFlashOfItsMode()
        {
            using var saber = new SaberStandIn(ClashMemory(160, 6, 0));
            await SaberTests.Connect(saber, "3.0");
            var flash = new ClashPageViewModel().FlashVM;
            var sound = flash.SoundSetVM.Sounds[0].SelectedSound;

            sound.PlayCommand.Execute(null);
            // Mode 0 plays the preset's static flash: timing 4, with red, green and blue as
            // separate colours.
            await SaberTests.PollUntil(() => saber.Count("preview flash, timing 4, colours (R,G,B,W) 200,0,0,0 / 0,150,0,0 / 0,0,100,0") == 1);

            flash.Mode = FlashMode.Animate;
            sound.PlayCommand.Execute(null);
            // Animate takes the flash from sound 3's table row instead.
            await SaberTests.PollUntil(() => saber.Count("preview flash, timing 2, colours (R,G,B,W) 0,0,0,50 / 0,0,0,60 / 0,0,0,70") == 1);
            // One play line is printed for each PlayCommand.
            Assert.Equal(2, saber.Count("play sound"));
        }

        [AvaloniaFact]
        public async Task ConfirmedSoundShowsItsNewColours()
        {
            using var saber = new SaberStandIn(ClashMemory(224, 4, 1));
            await SaberTests.Connect(saber, "3.0C");
            var set = new ClashPageViewModel().FlashVM.SoundSetVM;
            var swatch = new SelectableColour { DataContext = set.Sounds[0].SelectedSound.Colours[0] };
            set.EditSoundCommand.Execute(set.Sounds[0]);

            // The new version plays with its own edited flash.
            set.EditSoundVM.NewSoundVM.Colours[0].SetColour(0, 200, 0, 0);
            set.EditSoundVM.NewSoundVM.PlayCommand.Execute(null);
            // Count matches by prefix, so only the first two colours of the preview are checked.
            await SaberTests.PollUntil(() => saber.Count("preview flash, timing 2, colours (R,G,B,W) 0,200,0,0 / 0,0,0,60") == 1);

            set.ConfirmEditCommand.Execute(null);
            Assert.Equal(Color.FromRgb(0, 200, 0), ((ISolidColorBrush)swatch.Background).Color);
        }

        [AvaloniaFact]
        public async Task AddingASoundScrollsTheBladeSoundsPageToIt()
        {
            using var saber = new SaberStandIn(SaberTests.Memory(160, 6));
            await SaberTests.Connect(saber, "3.0");
            var page = new SwingPageViewModel();
            // The 740-pixel height lets three added sounds overflow the page.
            var window = new Window { Height = 740, Content = new SwingPage { DataContext = page } };
            window.Show();
            var viewer = window.GetVisualDescendants().OfType<AutoScrollViewer>().Single();

            for (var i = 0; i < 3; i++)
                page.StaticVM.SoundSetVM.AddSoundCommand.Execute(null);

            Assert.True(viewer.Offset.Y > 0);
            // The offset equals extent minus viewport, so the viewer is scrolled fully to the end.
            Assert.Equal(viewer.Extent.Height - viewer.Viewport.Height, viewer.Offset.Y);
            window.Close();
        }
    }
}
