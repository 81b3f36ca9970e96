using System.Reflection;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using QuaraLin;
using RalvoTia.Backend;
using Xunit;

namespace RalvoTia.Tests
{
    [Collection("Saber")]
    public class SaberTests
    {
        /// <summary>
        /// A program as Program.Main and MainViewModel join it once its view has loaded: the link is
        /// wired and a detected saber opens the connection overlay.
        /// </summary>
        internal static DesktopMainViewModel StartProgram()
        {
            // This runs again in every test, before any handler is attached.
            SaberLink.Wire();
            // Views that earlier tests loaded keep their own view models listening.
            typeof(Saber).GetField("OnDetected", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // The saber of an earlier test is gone: the next read tells the program so.
            Saber.UpdateStatistics();
            var vm = new DesktopMainViewModel();
            Saber.OnDetected += vm.OpenConnectionPopup;
            return vm;
        }

        /// <summary>
        /// Runs the program's 300 ms poll until the condition holds.
        /// </summary>
        internal static async Task PollUntil(Func<bool> done, int seconds = 30)
        {
            // The count of 300 ms steps is found by integer division: 30 seconds gives 100 steps
            // and 120 seconds gives 400.
            for (var i = 0; i < seconds * 1000 / 300 && !done(); i++)
            {
                // Nothing polls on its own in these tests, so each step runs one refresh of the
                // program by hand.
                Saber.RefreshInteraction();
                await Task.Delay(300);
            }
            // The condition is checked once more so that a timeout fails here rather than in a
            // later assertion.
            Assert.True(done());
        }

        /// <summary>
        /// A restored saber: blade red 100 + preset number, current preset 1, 12 ignitions.
        /// </summary>
        internal static byte[] Memory(int presetSize, int presets)
        {
            // The file is only 1063 bytes long, so the saber has no flash contents.
            var memory = new byte[SaberStandIn.Flash];
            for (var p = 0; p < presets; p++)
                memory[p * presetSize + 3] = (byte)(100 + p);
            // The restore test checks that this byte still holds 10 after the restore.
            memory[991] = 10;
            memory[SaberStandIn.Statistics + 10] = 12;
            memory[SaberStandIn.CurrentPreset] = 1;
            return memory;
        }

        /// <summary>
        /// Counts the loads after which the program rebuilt its page, the last step of a connect.
        /// </summary>
        internal static Func<int> Loads(DesktopMainViewModel vm)
        {
            var loads = 0;
            // Only changes of PresetCount are counted, so waiting for 1 means one full connect and
            // waiting for 2 means a reconnect.
            vm.PropertyChanged += (s, e) => { if (e.PropertyName == "PresetCount") loads++; };
            return () => loads;
        }

        /// <summary>
        /// Plugs the saber in and waits until the program has loaded it.
        /// </summary>
        internal static async Task<DesktopMainViewModel> Connect(SaberStandIn saber, string version)
        {
            // The counter is hooked up before the saber starts, so the first load is not missed.
            var vm = StartProgram();
            var loads = Loads(vm);
            saber.Start(version);
            await PollUntil(() => loads() == 1);
            return vm;
        }

        [Theory]
        [InlineData("3.0", 160, 6, "read preset 1 (160 bytes)")]
        [InlineData("2.1", 160, 6, "read eeprom 959")]
        [InlineData("3.0C", 224, 4, "read preset 1 (224 bytes)")]
        public async Task ConnectsAndLoadsTheSaber(string version, int presetSize, int presets, string presetRead)
        {
            using var saber = new SaberStandIn(Memory(presetSize, presets));
            var vm = StartProgram();
            var loads = Loads(vm);
            var progress = new List<string>();
            // This runs after vm.OpenConnectionPopup, so OverlayVM is already a
            // ConnectionViewModel when it subscribes to progress.
            Saber.OnDetected += () => (vm.OverlayVM as ConnectionViewModel).PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "ProgressMessage") lock (progress) progress.Add(((ConnectionViewModel)s).ProgressMessage);
            };
            saber.Start(version);

            await PollUntil(() => loads() == 1);

            Assert.Equal(presets, vm.PresetCount);
            Assert.Equal(presets == 4, vm.HasCrystal);
            Assert.Equal(1, vm.SelectedPresetNumber);
            Assert.Equal(101, ((IdlePageViewModel)vm.CurrentPageVM).BladeIlluminationVM.ColourVM.R);
            Assert.Contains(NAppModel.LoadingPresetMessage + "I", progress);
            Assert.Contains(vm.AppModel.LoadingSuccessMessage, progress);
            // This shows the firmware picks the read: whole presets of the model's size, or an
            // EEPROM read for 2.1. It also shows the read happened exactly once.
            Assert.Equal(1, saber.Count(presetRead));
        }

        [Fact]
        public async Task OldFirmwareEndsInTheFailureMessage()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = StartProgram();
            saber.Start("2.0");

            // The ?. keeps the condition false until detection has opened the connection overlay.
            await PollUntil(() => (vm.OverlayVM as ConnectionViewModel)?.Status == 2);

            Assert.Equal(vm.AppModel.LoadingFailedMessage, ((ConnectionViewModel)vm.OverlayVM).ProgressMessage);
        }

        [Fact]
        public async Task UnknownFirmwareEndsInTheFailureMessage()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = StartProgram();
            // The saber answers the identification request (0x79) with bytes no firmware sends.
            var (write, read) = (Saber.Interaction.WriteArray, Saber.Interaction.GetArray);
            var asked = false;
            // Only a write of exactly the single byte 0x79 counts as asked; any other write clears
            // the flag.
            Saber.Interaction.WriteArray = (array, offset) => { asked = array.SequenceEqual(new byte[] { 0x79 }); write(array, offset); };
            // The real reply is still read, so the stream stays in step, and four other bytes are
            // returned in its place.
            Saber.Interaction.GetArray = amount => { var reply = read(amount); return asked ? new byte[] { 1, 2, 3, 4 } : reply; };
            try
            {
                saber.Start("3.0");
                await PollUntil(() => (vm.OverlayVM as ConnectionViewModel)?.Status == 2);
            }
            finally
            {
                (Saber.Interaction.WriteArray, Saber.Interaction.GetArray) = (write, read);
            }

            // No preset read shows that the program stopped before loading.
            Assert.Equal(0, saber.Count("read preset"));
        }

        [AvaloniaTheory]
        [InlineData(true, true, true)]
        [InlineData(true, false, false)]
        [InlineData(false, false, false)]
        public async Task RestoresFactorySettingsWhenTheSaberAsks(bool confirm, bool resetStatistics, bool uploadSamples)
        {
            var fresh = new byte[SaberStandIn.Flash];
            Array.Fill(fresh, (byte)0xAA, 992, 32);
            using var saber = new SaberStandIn(fresh);
            var vm = StartProgram();
            var loads = Loads(vm);
            saber.Start("3.0");

            await PollUntil(() => vm.OverlayVM is QuestionViewModel);
            Assert.Equal(vm.AppModel.NewSoundFontRequiredMessage, ((QuestionViewModel)vm.OverlayVM).Message);
            vm.OverlayVM.ConfirmCommand.Execute(null);
            var restore = Assert.IsType<RestoreFactorySettingsViewModel>(vm.OverlayVM);
            var offThread = 0;
            restore.PropertyChanged += (s, e) => { if (!Dispatcher.UIThread.CheckAccess()) offThread++; };

            if (!confirm)
            {
                restore.CancelCommand.Execute(null);
                // Three more statistics reads show the program kept polling. The unchanged file
                // shows that cancelling wrote nothing.
                await PollUntil(() => saber.Count("read statistics") >= 3);
                Assert.Equal(fresh, saber.Memory);
                return;
            }

            restore.ResetStatistics = resetStatistics;
            restore.UploadSamples = uploadSamples;
            restore.AcceptCommand.Execute(null);
            // The saber resets; the program reconnects, loads again and asks no more.
            await PollUntil(() => saber.Count("reset") == 1 && loads() == 2, 120);

            var memory = saber.Memory;
            // Progress reports arrive on the UI thread, before the done message.
            Assert.True(restore.CompletionPercent > 0);
            Assert.Equal(0, offThread);
            Assert.Equal(vm.AppModel.DoneMessage, restore.ProgressMessage);
            Assert.Equal(10, memory[991]);
            // The 0xAA block is zeroed only when statistics are reset.
            Assert.All(memory.Skip(992).Take(32), b => Assert.Equal(resetStatistics ? 0 : 0xAA, b));
            var table = new SoundFont().GetCurrentSoundTable();
            // Six 4096-byte pages from Flash + 147456 each hold the sound table; the last one ends
            // at 172031.
            for (var i = 0; i < 6; i++)
                Assert.Equal(table, memory.Skip(SaberStandIn.Flash + 147456 + i * 4096).Take(4096));
            // The random ID table is the page right after them, at 172032.
            Assert.Equal(SoundFont.GetRandomIDTable(), memory.Skip(SaberStandIn.Flash + 172032).Take(4096));
            // Without samples the last page written is the zero page at 176128.
            Assert.Equal(uploadSamples, memory.Length > SaberStandIn.Flash + 180224);
            Assert.Equal(10, Saber.FactoryUploadStatus);
            // The overlay is closed once the upload is done.
            Assert.Null(vm.OverlayVM);
        }

        [Fact]
        public async Task ReconnectsAfterTheSaberIsUnplugged()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = StartProgram();
            var loads = Loads(vm);
            saber.Start("3.0");
            await PollUntil(() => loads() == 1);
            ((IdlePageViewModel)vm.CurrentPageVM).BladeIlluminationVM.ColourVM.G = 50;
            // The colour change is written to the saber as 4 bytes at offset 0 of preset 1.
            await PollUntil(() => saber.Count("write preset 1 offset 0, 4 bytes") == 1);
            var disconnects = 0;
            Saber.OnDisconnect += () => disconnects++;

            saber.Stop();
            await PollUntil(() => disconnects == 1 && !Saber.Interaction.IsConnected);
            for (var i = 0; i < 3; i++) Saber.RefreshInteraction();
            // With 160-byte presets, byte 2 of preset 1 holds green, so the edit reached the file
            // before the unplug.
            Assert.Equal(50, saber.Memory[1 * 160 + 2]);

            saber.Start("3.0");
            await PollUntil(() => loads() == 2);
            // After the reload the page's green comes from the saber again.
            Assert.Equal(50, ((IdlePageViewModel)vm.CurrentPageVM).BladeIlluminationVM.ColourVM.G);
        }

        [Fact]
        public async Task PollsStatisticsAndCrystalVoltage()
        {
            using var saber = new SaberStandIn(Memory(224, 4));
            await Connect(saber, "3.0C");

            var polls = saber.Count("read statistics");
            // This waits for three statistics reads beyond those of the connect.
            await PollUntil(() => saber.Count("read statistics") >= polls + 3);

            // The 3.0C model is polled for voltage status as well.
            Assert.True(saber.Count("read voltage status") >= 3);
            Assert.Equal(12, new StatisticsPageViewModel().Ignitions);
        }
    }
}
