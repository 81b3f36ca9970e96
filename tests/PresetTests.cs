/*
 * Saves, uploads and deletes preset files through PresetManager, each test in a fresh folder. A
 * crystal preset saved from preset 1 must arrive whole on preset 2, EEPROM and flash, and a
 * crystal file must be refused by a saber without crystal before any flash is written. A long
 * multi-byte comment must not move the preset image in the file. A slash in a name must not leave
 * the folder, and deleting a file from the manager view must remove it from disk and from the
 * list.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using QuaraLin;
using RalvoTia.Backend;
using Xunit;
using static RalvoTia.Tests.SaberTests;

namespace RalvoTia.Tests
{
    [Collection("Saber")]
    public class PresetTests
    {
        /// <summary>
        /// A presets folder of its own under the temp folder, built as Program.Main builds it.
        /// </summary>
        static string PresetsFolder()
        {
            // A new GUID on each call gives every test an empty folder; the trailing separator
            // lets callers append file names with +.
            var folder = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid(), "DrateLix", "Presets" + Path.DirectorySeparatorChar);
            PresetManager.Initialise(folder, false, true);
            return folder;
        }

        [Fact]
        public async Task SavedCrystalPresetUploadsWhole()
        {
            var memory = Memory(224, 4);
            // Preset 1's crystal part: crystal-on red, crystal-off on at brightness 99.
            memory[224 + 164] = 200;
            memory[224 + 192] = 1;
            memory[224 + 203] = 99;
            using var saber = new SaberStandIn(memory);
            var folder = PresetsFolder();
            var vm = await Connect(saber, "3.0C");
            var manager = new PresetManagerViewModel();

            manager.SaveCurrentPresetCommand.Execute(null);
            ((SavePresetViewModel)vm.OverlayVM).PresetName = "crystal";
            vm.OverlayVM.ConfirmCommand.Execute(null);
            // Selecting preset 2 before the upload makes preset 2 the target of the saved preset
            // 1.
            vm.SelectedPresetNumber = 2;
            manager.AskUploadPresetCommand.Execute(manager.Presets.Single());
            vm.OverlayVM.ConfirmCommand.Execute(null);
            // The upload is treated as done once the saber logs a hum reload.
            await PollUntil(() => saber.Count("reload hum") == 1);

            var file = File.ReadAllBytes(Path.Combine(folder, "crystal.ssprst"));
            memory = saber.Memory;
            // Preset 2's 224 EEPROM bytes must equal preset 1's.
            Assert.Equal(memory.Skip(224).Take(224), memory.Skip(2 * 224).Take(224));
            // The file's three 8192-byte flash areas, at offsets 512, 34 * 256 and 66 * 256, must
            // land in flash areas 0, 49152 and 98304 at preset 2's block, 2 * 8192 in.
            foreach (var (area, at) in new[] { (0, 512), (49152, 34 * 256), (98304, 66 * 256) })
                Assert.Equal(file.Skip(at).Take(8192), memory.Skip(SaberStandIn.Flash + area + 2 * 8192).Take(8192));
            // The 4096-byte sound table, at file offset 98 * 256, goes to the table area at
            // 147456, preset 2's block 2 * 4096 in.
            Assert.Equal(file.Skip(98 * 256).Take(4096), memory.Skip(SaberStandIn.Flash + 147456 + 2 * 4096).Take(4096));
        }

        [Fact]
        public async Task CrystalPresetWritesNothingToASaberWithoutCrystal()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var folder = PresetsFolder();
            await Connect(saber, "3.0");
            var file = Enumerable.Repeat((byte)7, 98 * 256 + 4096).ToArray();
            file[0] = 12;

            // Assert.Throws<Exception> passes only for an exception of exactly the type Exception,
            // not a subclass.
            Assert.Throws<Exception>(() => Saber.UploadManagerPreset(new ManagerPreset(file, "crystal", folder + "crystal.ssprst")));
            // A read answers after every earlier write is stored; no flash was written.
            Saber.Interaction.GetCurrentPresetNumber();
            // A memory exactly Flash bytes long holds no flash area, which shows no flash write
            // reached the saber.
            Assert.Equal(SaberStandIn.Flash, saber.Memory.Length);
        }

        [Fact]
        public void LongMultiByteCommentLeavesTheImage()
        {
            var folder = PresetsFolder();
            var preset = new Preset();

            // 200 copies of ł are 400 bytes in UTF-8, yet the preset image must still start at
            // file offset 256.
            PresetManager.AddPreset(new ManagerPreset(preset, "polish", new string('ł', 200)));

            Assert.Equal(preset.ToEepromContents().Take(160), File.ReadAllBytes(folder + "polish.ssprst").Skip(256).Take(160));
        }

        [Fact]
        public void NameWithSlashSavesInTheFolder()
        {
            var folder = PresetsFolder();

            // The slash becomes an underscore in the file name, so the file is made in the folder
            // and not in a subfolder.
            PresetManager.AddPreset(new ManagerPreset(new Preset(), "AC/DC", ""));

            Assert.True(File.Exists(folder + "AC_DC.ssprst"));
        }

        [AvaloniaFact]
        public void DeletedFileLeavesTheList()
        {
            var folder = PresetsFolder();
            // An all-zero file of the full size is the only preset LoadPresets finds, making it
            // the list's only entry.
            File.WriteAllBytes(folder + "old.ssprst", new byte[98 * 256 + 4096]);
            PresetManager.LoadPresets();
            var vm = new DesktopMainViewModel();
            var window = new Window { Content = new PresetManagerView { DataContext = new PresetManagerViewModel() } };
            window.Show();
            UiTests.Dispatcher();

            // The delete button is taken as the last button whose command parameter is a preset.
            var bin = window.GetVisualDescendants().OfType<LHButton>().Last(b => b.CommandParameter is ManagerPreset);
            bin.Command.Execute(bin.CommandParameter);
            // Deleting asks first; the question appears in OverlayVM of the main view model made
            // above and is confirmed there.
            vm.OverlayVM.ConfirmCommand.Execute(null);
            UiTests.Dispatcher();

            Assert.False(File.Exists(folder + "old.ssprst"));
            Assert.Equal(0, window.GetVisualDescendants().OfType<ItemsControl>().Single(i => i.Name == "List").ItemCount);
            window.Close();
        }
    }
}
