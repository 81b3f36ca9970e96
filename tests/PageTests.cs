/*
 * Drives each page of the app the way its view does, through MainViewModel commands and view model
 * setters, against a SaberStandIn. It then checks the bytes in the saber's memory and the number
 * of times a command appears in its log through Count. Writes reach the saber after the setters
 * return, so each test waits with PollUntil for the last write or command it expects before
 * asserting. Open turns a page number string into that page's view model, and Bytes reads preset
 * or general-settings bytes by offset. Dialogs are reached through OverlayVM after the command
 * that opens them.
 */
using QuaraLin;
using RalvoTia.Backend;
using Xunit;
using static RalvoTia.Tests.SaberTests;

namespace RalvoTia.Tests
{
    /// <summary>
    /// One test for each page's job: the page's view model as OpenPageCommand makes it, set as its
    /// view's controls set it, against the saber stand-in, whose current preset is 1.
    /// </summary>
    [Collection("Saber")]
    public class PageTests
    {
        /// <summary>
        /// The page number goes in as a string, the command's parameter; the cast through object
        /// allows any view model type to be asked for, and naming the wrong page fails with
        /// InvalidCastException.
        /// </summary>
        static T Open<T>(MainViewModel vm, string page)
        {
            vm.OpenPageCommand.Execute(page);
            return (T)(object)vm.CurrentPageVM;
        }

        /// <summary>
        /// The stand-in's EEPROM bytes at start + each offset: start 160 (224 on 3.0C) is preset 1,
        /// 960 the general settings.
        /// </summary>
        static int[] Bytes(SaberStandIn saber, int start, params int[] offsets)
        {
            // Each offset is added to start, so Bytes(saber, 160, 17) reads EEPROM byte 177.
            var memory = saber.Memory;
            return offsets.Select(o => (int)memory[start + o]).ToArray();
        }

        [Fact]
        public void AppSettingsAreSavedAndReadBack()
        {
            var vm = new DesktopMainViewModel();
            // This is the real settings file under MyDocuments, so its text is kept here and
            // written back at the end of the test.
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DrateLix/appSettings.txt");
            var saved = File.ReadAllText(file);
            vm.OpenSettingsCommand.Execute(null);
            var settings = (AppSettingsViewModel)vm.OverlayVM;

            settings.SetLanguageCommand.Execute("pl");
            settings.ShowTooltips = false;
            settings.ShowQuickPreset = true;

            // Each change is written at once; the file holds language, tooltips and quick preset,
            // one per line, with the booleans written as "False" and "True".
            Assert.Equal(new[] { "pl", "False", "True" }, File.ReadAllLines(file));
            // A fresh NAppModel reads the file, so these values must come from disk and not from
            // the open view model.
            var read = new NAppModel();
            Assert.False(read.ShowTooltips);
            Assert.True(read.ShowQuickPreset);
            // The language choice also switches the app's texts, checked here in Polish and then
            // back in English.
            Assert.Equal("Język", vm.AppModel.LanguageMessage);
            settings.SetLanguageCommand.Execute("en");
            Assert.Equal("Language", vm.AppModel.LanguageMessage);
            settings.ShowTooltips = true;
            settings.ShowQuickPreset = false;
            File.WriteAllText(file, saved);
        }

        [Fact]
        public async Task StatisticsPageShowsTheSabersStatistics()
        {
            // Sound counts go to every second byte from Statistics, 32-bit colour times from
            // offset 14, button presses to 12 and total seconds to 34.
            var memory = Memory(160, 6);
            for (var i = 0; i < 4; i++)
            {
                memory[SaberStandIn.Statistics + 2 * i] = (byte)(5 + i);
                // 600 * (i + 1) gives 600, 1200, 1800 and 2400 seconds, written by BitConverter in
                // the machine's byte order.
                BitConverter.GetBytes(600 * (i + 1)).CopyTo(memory, SaberStandIn.Statistics + 14 + 4 * i);
            }
            memory[SaberStandIn.Statistics + 12] = 34;
            BitConverter.GetBytes(7200).CopyTo(memory, SaberStandIn.Statistics + 34);
            using var saber = new SaberStandIn(memory);
            var page = Open<StatisticsPageViewModel>(await Connect(saber, "3.0"), "7");

            // The total time is the condition for the wait; the other values are checked only once
            // it shows 7200.
            await PollUntil(() => page.TotalSecondsOn == 7200);

            Assert.Equal(new[] { 5, 6, 7, 8 }, page.SoundPlayedCounts);
            Assert.Equal(new[] { 600, 1200, 1800, 2400 }, page.ColourActiveSeconds);
            // Ignitions and battery level are not written above, so 12 and 85 come from
            // SaberStandIn itself.
            Assert.Equal((12, 34, 85), (page.Ignitions, page.ButtonPresses, page.BatteryLevel));
        }

        [Fact]
        public async Task PowerOnPageWritesItsChoicesAndPreviews()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var page = Open<FadePageViewModel>(await Connect(saber, "3.0"), "0");
            // The last sound is used so that the expected value differs from the one the preset
            // already holds.
            var sound = page.FadeInVM.AllSounds.Last();

            page.FadeInVM.SelectedSound = sound;
            page.FadeInVM.FadeVM.Speed = 5;
            page.FadeInVM.FadeVM.BlinkEnabled = 1;
            page.PreviewCommand.Execute(null);

            // Once the preview has reached the saber, the earlier writes are checked: offset 17
            // holds the sound ID, 12 the speed and 16 the blink switch.
            await PollUntil(() => saber.Count("preview fade in") == 1);
            Assert.Equal(new[] { sound.ID, 5, 1 }, Bytes(saber, 160, 17, 12, 16));
            // The log line names the sound's address in hex and its buffer count, so a preview of
            // any other sound is not counted.
            Assert.Equal(1, saber.Count($"play sound at 0x{sound.Address:X}, {sound.BufferCount} buffers"));
        }

        [Fact]
        public async Task BladeIlluminationWritesSourcePulseAndEffects()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var blade = Open<IdlePageViewModel>(await Connect(saber, "3.0"), "1").BladeIlluminationVM;

            // Source 1 selects the pulse, which makes SourceVM a PulseViewModel for the cast
            // below.
            blade.ColourSource = 1;
            var pulse = (PulseViewModel)blade.SourceVM;
            pulse.AddPulsePointCommand.Execute(null);
            pulse.Duration = 20;
            // Upload sends the pulse to flash; the breathing and flicker settings are set after it
            // as ordinary preset bytes.
            pulse.UploadCommand.Execute(null);
            blade.EffectVM.BreathingEnabled = 1;
            blade.EffectVM.BreathingIntensity = 90;
            blade.EffectVM.FlickeringEnabled = 1;
            blade.EffectVM.FlickeringIntensity = 70;

            // Offsets 156 to 159 hold breathing on, its intensity, flickering on and its
            // intensity, after the source byte at 5 and the byte at 6.
            await PollUntil(() => Bytes(saber, 160, 5, 6, 156, 157, 158, 159).SequenceEqual(new[] { 1, 100, 1, 90, 1, 70 }));
            // Preset 1's pulse: 10 waypoints over 10 s fill 8192 bytes.
            Assert.Equal(pulse.GenerateFlashContents(), saber.Memory.Skip(SaberStandIn.Flash + 8192).Take(8192));
            Assert.Equal(10, saber.Memory[SaberStandIn.Flash + 8192]);
            // A finished upload clears UploadRequired, so the page would not send the same pulse
            // again.
            Assert.False(pulse.UploadRequired);
        }

        [Fact]
        public async Task BladeSoundsPageWritesHumVolumeSwingsAndSmoothSwing()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = await Connect(saber, "3.0");
            var page = Open<SwingPageViewModel>(vm, "2");
            var hum = page.AllHums.Last();

            page.SelectedHumSound = hum;
            page.GeneralVolume = 2;
            // Switching to the dynamic type is expected to turn on preset bytes 113 and 115, as
            // the first assertion below shows.
            page.ChangeTypeCommand.Execute(page.DynamicVM);
            page.StaticVM.SoundSetVM.AddSoundCommand.Execute(null);
            page.SmoothVM.OpenAdvancedCommand.Execute(null);
            // OpenAdvancedCommand puts the advanced smooth-swing dialog in OverlayVM, and its
            // setters write without a confirm.
            var advanced = (AdvancedSmoothSwingViewModel)vm.OverlayVM;
            advanced.Increment = 35;
            advanced.MinimumSwitchTime = 36;
            advanced.LowThreshold = 37;
            advanced.HighThreshold = 38;
            advanced.FrequencyModulationEnabled = 1;
            advanced.FrequencyModulationThreshold = 40;
            advanced.FrequencyModulationIncrement = 41;
            advanced.VelocitySwitchEnabled = 1;
            advanced.VelocitySwitchThreshold = 44;
            advanced.VelocitySwitchCountingThreshold = 45;
            advanced.ActivationThreshold = 46;

            var swing = page.StaticVM.SoundSetVM.AvailableSounds[0].Source.ID;
            // Offset 146, the activation threshold, is the last value set, so once it is written
            // the earlier ones are checked.
            await PollUntil(() => saber.Count("write preset 1 offset 146") == 1);
            Assert.Equal(new[] { hum.ID, 2, 1, 1, swing }, Bytes(saber, 160, 4, 7, 113, 115, 116));
            // Offsets 135 to 146 take the advanced values in order; 142 is not set here and stays
            // 0.
            Assert.Equal(new[] { 35, 36, 37, 38, 1, 40, 41, 0, 1, 44, 45, 46 }, Bytes(saber, 160, 135, 136, 137, 138, 139, 140, 141, 142, 143, 144, 145, 146));
            // Choosing a hum sends one hum reload naming that hum's ID.
            Assert.Equal(1, saber.Count($"reload hum (hum {hum.ID})"));
        }

        [Fact]
        public async Task ClashPageWritesSensitivityFlashAndAnEditedSound()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = await Connect(saber, "3.0");
            var page = Open<ClashPageViewModel>(vm, "3");
            var sounds = page.FlashVM.SoundSetVM;

            page.Sensitivity = 60;
            page.FlashVM.Mode = FlashMode.Animate;
            page.FlashVM.Colours[0].StartEditCommand.Execute(null);
            var colour = (EditColourViewModel)vm.OverlayVM;
            // Picking quick colour 1 and confirming writes it into the flash's first colour, bytes
            // 38 to 41.
            colour.SelectQuickColourCommand.Execute(colour.QuickColours[1]);
            colour.ConfirmCommand.Execute(null);
            sounds.AddSoundCommand.Execute(null);
            sounds.EditSoundCommand.Execute(sounds.Sounds[0]);
            // Editing a sound's volume rewrites the sound table in flash and reloads the sound
            // level.
            sounds.EditSoundVM.NewSoundVM.Volume = 77;
            sounds.ConfirmEditCommand.Execute(null);

            // Preset 1's sound table is at 147456 + 4096 = 0x25000.
            await PollUntil(() => saber.Count("write flash 0x25000, 4096 bytes") == 1 && saber.Count("reload sound level") == 2);
            // Sensitivity is at 32 and flash mode at 50, where Animate is 1; 38 to 41 are the
            // chosen quick colour.
            Assert.Equal(new[] { 60, 1, 0, 0, 128, 255 }, Bytes(saber, 160, 32, 50, 38, 39, 40, 41));
            var sound = sounds.Sounds[0].SelectedSound.Source;
            Assert.Equal(77, sound.Volume);
            // Entries are 26 bytes indexed by sound ID, so the sound with ID 4 starts at 0x25000 +
            // 104.
            Assert.Equal(sound.ToTableArray(), saber.Memory.Skip(SaberStandIn.Flash + 0x25000 + sound.ID * 26).Take(26));
        }

        [Fact]
        public async Task ClashFlashLoadedWholeUploadsItsColours()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            await Connect(saber, "3.0");
            // Five timing bytes, alike as FromFlashByteArray expects, then three colours of four
            // bytes: 17 bytes covering preset bytes 33 to 49.
            var record = new byte[] { 9, 9, 9, 9, 9, 1, 2, 3, 4, 5, 6, 7, 8, 10, 11, 12, 13 };

            Saber.CurrentPreset.Clash.Flash.FromFlashByteArray(record);
            Saber.CurrentPreset.Clash.Flash.Upload();

            // The clash flash sits at 33: timing, then colours at 38, 42 and 46.
            await PollUntil(() => saber.Count("write preset 1 offset 46") == 1);
            Assert.Equal(record, saber.Memory.Skip(160 + 33).Take(17));
        }

        [Fact]
        public async Task ButtonPageKeepsItsOffPressRulesAndConfirmsTimings()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = await Connect(saber, "3.0");
            var page = Open<ButtonPageViewModel>(vm, "4");
            // Off by long press (0) leaves tackle only on a long press (3).
            await PollUntil(() => saber.Count("write preset 1 offset 30") == 1);
            Assert.Equal(new[] { 0, 3, 0 }, Bytes(saber, 160, 28, 30, 31));

            page.ButtonOffBehaviour = 2;
            page.SelectedSpecialEffect = 1;
            // Off by setting 2 leaves tackle off (0) and puts the special effect 1 at 31.
            await PollUntil(() => Bytes(saber, 160, 28, 30, 31).SequenceEqual(new[] { 2, 0, 1 }));
            page.ButtonOffBehaviour = 1;
            // Off by setting 1 restores the long-press tackle and clears the effect, and the
            // deflect button can no longer be chosen.
            await PollUntil(() => Bytes(saber, 160, 28, 30, 31).SequenceEqual(new[] { 1, 3, 0 }));
            Assert.False(page.DeflectButtonEnabled);

            page.OpenTimingsCommand.Execute(null);
            var timings = (ButtonTimingsViewModel)vm.OverlayVM;
            timings.LongPressTime = 90;
            // Cancel drops the 90, so only the confirmed dialog's values reach the saber.
            timings.CancelCommand.Execute(null);
            page.OpenTimingsCommand.Execute(null);
            timings = (ButtonTimingsViewModel)vm.OverlayVM;
            timings.LongPressTime = 60;
            timings.VeryLongPressTime = 150;
            timings.DoublePressTime = 40;
            timings.ConfirmCommand.Execute(null);

            // The wait accepts three or more writes; the count right after requires exactly three,
            // so an extra write from the cancelled dialog would fail.
            await PollUntil(() => saber.Count("write general settings") >= 3);
            // General settings byte 7 is the long press, 9 the very long press and 8 the double
            // press.
            Assert.Equal(new[] { 60, 150, 40 }, Bytes(saber, 960, 7, 9, 8));
            Assert.Equal(3, saber.Count("write general settings"));
        }

        [Fact]
        public async Task CrystalPagesWriteTheirBytesAndPreviewMode()
        {
            // The 3.0C saber has 224-byte presets, so preset 1 starts at 224 and its crystal bytes
            // lie past the 160 a 3.0 preset has.
            using var saber = new SaberStandIn(Memory(224, 4));
            var vm = await Connect(saber, "3.0C");

            Open<CrystalOnViewModel>(vm, "5").BindToMainColour = 1;
            var off = Open<CrystalOffViewModel>(vm, "8");
            // The saber-off page's view has loaded.
            PageLoadedInformer.PageLoaded();
            // The saber-off page turns off mode on only after its view reports loaded.
            await PollUntil(() => saber.Count("off mode on") == 1);
            off.Enabled = 1;
            off.TransitionDelay = 15;
            off.PreviewCommand.Execute(null);
            // Leaving the page sends off mode off, and the wait on it also covers the writes made
            // before.
            vm.BackCommand.Execute(null);

            await PollUntil(() => saber.Count("off mode off") == 1);
            // Offset 160 holds the main-colour binding, 192 crystal-off enabled and 216 the
            // transition delay.
            Assert.Equal(new[] { 1, 1, 15 }, Bytes(saber, 224, 160, 192, 216));
            Assert.Equal(1, saber.Count("preview crystal off fade in"));
        }

        [Fact]
        public async Task PresetsPageSwitchesThePresetAndWritesTheSlots()
        {
            using var saber = new SaberStandIn(Memory(160, 6));
            var vm = await Connect(saber, "3.0");

            Open<PresetPageViewModel>(vm, "6").SelectedPresetNumber = 2;
            // The switch rebuilds the page.
            var page = (PresetPageViewModel)vm.CurrentPageVM;
            // The slot setters are used on the rebuilt page; the view model from Open is no longer
            // shown after the switch.
            page.PresetInFirstSlot = 3;
            page.DoublePresetEnabled = 1;
            page.PresetInSecondSlot = 4;

            await PollUntil(() => saber.Count("write general settings offset 13") == 1);
            // General settings byte 12 is the first slot, 10 the double-preset switch and 13 the
            // second slot.
            Assert.Equal(new[] { 3, 1, 4 }, Bytes(saber, 960, 12, 10, 13));
            Assert.Equal(1, saber.Count("switch to preset 2"));
            // The saber's current-preset byte and the app's selection must both show 2 after the
            // switch.
            Assert.Equal(2, saber.Memory[SaberStandIn.CurrentPreset]);
            Assert.Equal(2, vm.SelectedPresetNumber);
        }
    }
}
