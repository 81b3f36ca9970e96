/*
 * Static hub for the connected saber. It identifies the firmware, caches the presets and general
 * settings read from it, and forwards previews and uploads through one shared SaberCommunication
 * instance. LoadSaberData must run first: it sets Version, which SaberInfo and the upload code
 * branch on, and presetSize, which decides PresetCount and HasCrystal. Later pulse and sound
 * writes target CurrentPresetNumber. Events report loading, preset switches, statistics and
 * voltage changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using RalvoTia.Backend.Properties;

namespace RalvoTia.Backend
{
    public static class Saber
    {
        /// <summary>
        /// Built before any connection, while Version is still null, so it takes SaberInfo's
        /// non-3.0 branch on six zero bytes.
        /// </summary>
        public static SaberInfo Status { get; private set; } = new SaberInfo(new byte[6]);
        public static string Version { get; private set; }
        public static byte FactoryUploadStatus { get; set; }

        public static event Action OnDataLoaded;

        public static event Action OnDisconnect;

        public static event Action OnDetected;

        public static event Action OnStatisticsUpdated;

        public static event Action OnVoltageStatusUpdated;

        public static event Action OnPresetSwitched;

        public static GeneralSetting GeneralSettings { get; } = new GeneralSetting();
        public static StatisticsSetting Statistics { get; } = new StatisticsSetting();
        public static SaberCommunication Interaction { get; } = new SaberCommunication();

        private static int currentPresetNo = 0;

        public static Preset CurrentPreset
        {
            get
            {
                // A number at or beyond the six cached presets falls back to Presets[4] instead of
                // throwing.
                if (CurrentPresetNumber < Presets.Count)
                {
                    return Presets[CurrentPresetNumber];
                }
                else
                {
                    return Presets[4];
                }
            }
        }

        public static int CurrentPresetNumber
        {
            get => currentPresetNo;
            set
            {
                // The number is stored even when SwitchPresetTo rejects it as out of range. In
                // that case no command is sent and OnPresetSwitched does not fire.
                currentPresetNo = value;
                SwitchPresetTo(value);
            }
        }

        public static int PresetCount
        {
            get
            {
                // 160-byte presets give six slots and any other size gives four. Until
                // LoadSaberData sets presetSize it is 0, so this returns 4 and HasCrystal returns
                // true.
                if (presetSize == 32 * 5)
                {
                    return 6;
                }
                else
                {
                    return 4;
                }
            }
        }

        public static int CrystalPreviewMode
        {
            set
            {
                // Write-only: the value is stored and sent to the saber at once.
                crystalPreviewMode = value;
                Interaction.SetOffMode(value);
            }
        }

        public static bool HasCrystal
        {
            get
            {
                if (PresetCount == 4)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private static bool isLoaded = false;
        private static bool isUploading = false;

        static short presetSize;


        /// <summary>
        /// Six slots, the most PresetCount can return. LoadSaberData fills only the first
        /// PresetCount entries.
        /// </summary>
        private static readonly List<Preset> Presets = new List<Preset> { new Preset(), new Preset(), new Preset(), new Preset(), new Preset(), new Preset() };

        private static int crystalPreviewMode;
        private static bool crystalLowVoltage;

        public static bool CrystalLowVoltage { set { crystalLowVoltage = value; } }

        private static void SwitchPresetTo(int number)
        {
            // Numbers from PresetCount upward are ignored without any error.
            if (number >= PresetCount)
            {
                return;
            }

            Interaction.SwitchPresetTo(number);

            OnPresetSwitched?.Invoke();

        }

        public static void OnConnected()
        {
            OnDetected?.Invoke();
        }

        public static void OnDisconnected()
        {
            OnDisconnect?.Invoke();
            isLoaded = false;
        }

        public static void RefreshInteraction()
        {
            // While UploadFactorySettings runs, polling returns at once and sends nothing to the
            // saber.
            if (isUploading)
            {
                return;
            }
            Interaction.TryConnect();
            // Statistics, and on 3.0C the voltage status, are polled only after a successful
            // LoadSaberData. OnDisconnected clears isLoaded again.
            if (isLoaded)
            {
                UpdateStatistics();
                if(Version == "3.0C")
                {
                    CrystalLowVoltage = Interaction.GetVoltageStatus() > 0;
                    OnVoltageStatusUpdated?.Invoke();
                }
            }
        }

        public static void UpdateStatistics()
        {
            Statistics.FromByteArray(Interaction.GetStatistics());
            OnStatisticsUpdated?.Invoke();
        }

        public static string GetSaberVersion()
        {
            // Only the first four bytes are compared, so the response must hold at least four. An
            // all-zero response gives "error" and any other unknown one gives "Unsupported";
            // LoadSaberData stops on both.
            var response = Interaction.GetIdentificationSequence();

            //12 88 67 245
            if (response[0] == 12
                && response[1] == 88
                && response[2] == 67
                && response[3] == 245)
            {
                return "2.1";
            }
            //44 74 174 212
            if (response[0] == 44
                && response[1] == 74
                && response[2] == 174
                && response[3] == 212)
            {
                return "3.0C";
            }
            //23 56 234 138
            if (response[0] == 23
                && response[1] == 56
                && response[2] == 234
                && response[3] == 138)
            {
                return "2.0";
            }
            //54 62 89 2
            if (response[0] == 54
                && response[1] == 62
                && response[2] == 89
                && response[3] == 2)
            {
                return "3.0";
            }

            if (response[0] == 0
                && response[1] == 0
                && response[2] == 0
                && response[3] == 0)
            {
                return "error";
            }

            return "Unsupported";
        }


        public static bool UploadFactorySettings(IProgress<double> progress = null, bool resetStatistics = false, bool uploadSamples = true)
        {
            isUploading = true;
            Interaction.WriteToEepromAt(991, 6);//factory prepare
            byte[] source;
            // 3.0 and 3.0C have their own EEPROM images, and every other version, 2.1 included,
            // uses the gen21 image. The flash image below is chosen the same way.
            if (Version == "3.0")
            {
                source = Properties.Resources.gen3factoryeepr;
            }
            else
            {
                if (Version == "3.0C")
                {
                    source = Properties.Resources.test4e;
                }
                else
                {
                    source = Properties.Resources.gen21_new_eepr;
                }
            }

            // Sound is muted for the whole write and set to level 3 at the end, whatever it was
            // before.
            Interaction.SetSoundLevel(0);

            // Writes EEPROM bytes 0..978 one by one from the chosen image.
            for (short i = 0; i < 979; i++)
            {
                //don't write voltage bits on 3.0
                if (Version.Contains("3.0") && i == 976)
                    continue;
                Interaction.WriteToEepromAt(i, source[i]);
            }

            if (Version == "3.0C")
            {
                Interaction.WriteToEepromAt(983, 0);
            }

            //Flash
            SoundFont CSF = new SoundFont();
            byte[] fsrc;
            if (Version == "3.0")
            {
                fsrc = (byte[])Properties.Resources.gen3factoryflash.Clone();
            }
            else
            {
                if (Version == "3.0C")
                {
                    fsrc = (byte[])Properties.Resources.test4f.Clone();
                }
                else
                {
                    fsrc = (byte[])Properties.Resources.gen21_new_flash.Clone();
                }
            }
            // The same sound table is written for all six slots at 147456 + i*4096, covering
            // 147456..172031. The ID table follows at 172032 (147456 + 6*4096).
            var soundTable = CSF.GetCurrentSoundTable();
            var idTable = SoundFont.GetRandomIDTable();
            for (int i = 0; i < 6; i++)
            {
                soundTable.CopyTo(fsrc, 147456 + i * 4096);
            }
            idTable.CopyTo(fsrc, 147456 + 6 * 4096);

            var flashStringTable = new List<byte>(fsrc);

            var customSounds = CSF.GenerateSamples();
            // Ceiling(176128/480) is 367, and 367*480 = 176160, so sectorShift is 32 and 32 zero
            // bytes go before the samples. The value depends only on that constant, not on the
            // flash image's length.
            var sectorShift = (int)(Math.Ceiling(176128.0 / 480) * 480 - 176128);
            for (int i = 0; i < sectorShift; i++)
            {
                customSounds.Insert(0, 0);
            }
            // With uploadSamples false only the image is written, though the shifted samples are
            // still generated.
            if (uploadSamples)
            {
                flashStringTable.AddRange(customSounds);
            }

            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Padding is between 1 and 4096, so a count already on a 4096 boundary still gains a
            // full zero page. The loop below then writes whole 4096-byte pages.
            var padding = 4096 - flashStringTable.Count % 4096;
            for (int i = 0; i < padding; i++)
                flashStringTable.Add(0);
            for (int i = 0; i < flashStringTable.Count; i += 4096)
            {
                Interaction.WriteToFlashAt((uint)i, 4096, flashStringTable.GetRange(i, 4096).ToArray());
                // Progress is the percentage of bytes written; with two pages it reports 50, then
                // 100.
                progress?.Report(100d * (i + 4096) / flashStringTable.Count);
            }
            if (resetStatistics)
            {
                // resetStatistics clears EEPROM 992..1023 before factory completion is marked.
                for (short i = 0; i < 32; i++)
                {
                    Interaction.WriteToEepromAt((short)(992 + i), 0);
                }
                System.Threading.Thread.Sleep(50);
            }
            Interaction.WriteToEepromAt(991, 10);//factory over
            System.Threading.Thread.Sleep(50);
            sw.Stop();
            // Integer division, so the trace shows whole seconds.
            System.Diagnostics.Trace.WriteLine("Factory in " + (sw.ElapsedMilliseconds / 1000).ToString());
            Interaction.SetSoundLevel(3);
            // The saber is reset before isUploading clears, so polling stays off until Reset
            // returns.
            Interaction.Reset();
            isUploading = false;
            return false;
        }

        public static bool LoadSaberData(IProgress<string> progress = null)
        {
            // All cached presets are marked uninitialised first. After an early false return, only
            // the presets read during this call are initialised again.
            foreach (var el in Presets)
            {
                el.IsInitialised = false;
            }
            isLoaded = false;
            // Version must be known before Status is built below, because SaberInfo reads
            // Saber.Version to choose its battery conversion.
            Version = GetSaberVersion();
            // 2.0 is rejected with a message before presetSize is touched. 2.1 and 3.0 then use
            // 160-byte presets and 3.0C uses 224-byte ones.
            if (Version == "2.0")
            {
                progress?.Report("Saber firmware version is 2.0. Please use older version of the app.");
                return false;
            }
            if (Version == "2.1")
            {
                SoundFont.SetVersion("LR");
                // presetSize sets PresetCount and HasCrystal for the rest of the session.
                presetSize = 32 * 5;
            }
            if (Version == "3.0")
            {
                SoundFont.SetVersion("HR");
                presetSize = 32 * 5;
            }
            if (Version == "3.0C")
            {
                SoundFont.SetVersion("HR");
                presetSize = 32 * 7;
            }
            if (Version == "error" || Version == "Unsupported")
            {
                return false;
            }

            FactoryUploadStatus =
                Interaction.ReadFromEepromAt(991, 1)[0];
            // Assigned to the field, bypassing the CurrentPresetNumber setter, so reading the
            // number does not send a switch command back.
            currentPresetNo = Interaction.GetCurrentPresetNumber();
            Status = new SaberInfo(Interaction.GetSaberInfo());

            // The connection is rechecked after each group of reads. Any false return leaves
            // isLoaded false and raises no OnDataLoaded.
            if (!Interaction.IsConnected)
            {
                return false;
            }

            Stopwatch sw3 = new Stopwatch();
            sw3.Start();
            
            for (uint i = 0; i < PresetCount; i++)
            {
                progress?.Report(NAppModel.LoadingPresetMessage + (i + 1).ToRomanString());

                System.Diagnostics.Trace.WriteLine("Loading Preset " + i);

                // On 3.0 firmware, the selected preset is read with GetPresetContents and the
                // others by index from EEPROM. Older firmware reads every slot by index.
                if (Version.Contains("3.0"))
                {
                    if (i != CurrentPresetNumber)
                    {
                        Presets[(int)i].FromEepromContents(
                            Interaction.GetPresetContentsEepr(presetSize, (byte)i));
                    }
                    else
                    {
                        Presets[(int)i].FromEepromContents(
                            Interaction.GetPresetContents(presetSize));
                        
                    }
                }
                else
                {
                    Presets[(int)i].FromEepromContents(
                    Interaction.GetPresetContentsAll(presetSize, (int)i));
                }

                if (!Interaction.IsConnected)
                {
                    return false;
                }

                // Only FlashEffectLength bytes from FlashEffectsOffset are read into the 4096-byte
                // table; the rest stays zero.
                byte[] soundTable = new byte[4096];
                Interaction.ReadFromFlashAt(147456 + (uint)i * 4096 + SoundFont.FlashEffectsOffset, SoundFont.FlashEffectLength)
                .CopyTo(soundTable, (int)SoundFont.FlashEffectsOffset);
                // Blade pulse descriptors sit at i*8192, crystal-on ones at 49152 + i*8192 and
                // crystal-off ones at 98304 + i*8192. On firmware other than 3.0C, the crystal
                // descriptors stay 256 zero bytes.
                var pulseEffect = Interaction.ReadFromFlashAt((uint)i * 8192, 256);
                byte[] crystalOnDescriptor = new byte[256], crystalOffDescriptor = new byte[256];
                if (Version == "3.0C")
                {
                    crystalOnDescriptor = Interaction.ReadFromFlashAt(49152 + (uint)i * 8192, 256);
                    crystalOffDescriptor = Interaction.ReadFromFlashAt(98304 + (uint)i * 8192, 256);
                }

                Presets[(int)i].FromFlashContents(soundTable, pulseEffect, crystalOnDescriptor, crystalOffDescriptor);


                if (!Interaction.IsConnected)
                {
                    return false;
                }
                progress?.Report("Loaded" + (i + 1));
                System.Diagnostics.Trace.WriteLine("Loaded Preset " + i + "in:" + sw3.ElapsedMilliseconds);
            }
            sw3.Stop();
            System.Diagnostics.Trace.WriteLine("Loaded all old in: " + sw3.ElapsedMilliseconds);
            var generalSettingsData = Interaction.GetGeneralSettings();
            GeneralSettings.FromPresetByteArray(generalSettingsData);
            // On 2.1, the 7-byte config is written at offset 16 if byte 22 of the general settings
            // is not 0x11 and the battery is above 85%. Its last byte lands on 22 (16 + 6) and is
            // 0x11, so later loads skip this write.
            if (Version == "2.1" && generalSettingsData[22] != 0x11)
            {
                if (Status.BatteryLevelPercent > 85)
                {
                    Interaction.WriteToSettingsAt(16, GetVoltageThresholdsConfig());
                }
            }

            System.Diagnostics.Trace.WriteLine("Loaded General settings");
            if (!Interaction.IsConnected)
            {
                return false;
            }


            progress?.Report("General Settings Loaded");
            OnDataLoaded?.Invoke();
            System.Diagnostics.Trace.WriteLine("Success!");
            isLoaded = true;

            return true;
        }

        //swing threshold changes
        public static byte[] GetVoltageThresholdsConfig()
        {
            // Example: CurrentVccLevel 135 gives vbatt_adc 132, vbatt_v 132/33*5/4 = 5.0 and
            // swingThres 3.3*5*10 = 165. Bytes 1 and 5 become 165, byte 3 becomes 132 and byte 4
            // becomes 132*30/33 = 120.
            var config = new byte[7];
            double vcc_v = 3.3;
            double vbatt_adc = Status.CurrentVccLevel - 3;
            double vbatt_v = (vbatt_adc / 33) * 5 / 4;
            var swingThres = vcc_v * vbatt_v * 10;
            //HPM ON SETTINGS
            config[0] = 1;
            // Convert.ToUInt32 rounds to the nearest integer and throws for a negative value,
            // which a CurrentVccLevel below 3 produces.
            config[1] = (byte)Convert.ToUInt32(swingThres);
            config[2] = 1;
            config[3] = (byte)vbatt_adc;
            config[4] = (byte)(config[3] * 30 / 33);
            config[5] = (byte)Convert.ToUInt32(swingThres);
            config[6] = 0x11;
            return config;
        }

        private static void UploadSoundTable(byte[] soundTable)
        {
            // The volume comes from the cached current preset. Sound is muted during the flash
            // write and then set back to that level.
            var curVol = CurrentPreset.SoundVolume.Level;
            Interaction.SetSoundLevel(0);
            // Each slot's 4096-byte table lives at 147456 + slot*4096; slot 2, for example, writes
            // at 155648.
            Interaction.WriteToFlashAt((uint)(147456 + CurrentPresetNumber * 4096), 4096u, soundTable);
            Interaction.SetSoundLevel(curVol);
        }

        public static void UploadCurrentPresetSoundTable()
        {
            UploadSoundTable(CurrentPreset.SoundFont.GetCurrentSoundTable());
            // The font's pending changes are saved only after the upload call returns.
            CurrentPreset.SoundFont.SaveAllSoundTablechanges();
        }

        public static void PreviewCurrentFadeIn()
        {
            Interaction.PlaySound(CurrentPreset.SoundFont.GetSoundByID(CurrentPreset.FadeInSoundID.Value), 6, 2);
            Interaction.PreviewFadeIn();
        }

        public static void PreviewCurrentFadeOut()
        {
            Interaction.PlaySound(CurrentPreset.SoundFont.GetSoundByID(CurrentPreset.FadeOutSoundID.Value), 6, 2);
            Interaction.PreviewFadeOut();
        }

        public static void PreviewFlash(FlashEffectSetting flash)
        {
            var flashData = new List<byte>();
            // Preview payload order is the timing bytes, then colours 0, 1 and 2.
            flashData.AddRange(flash.Timing.ToByteArray());
            flashData.AddRange(flash.Colours[0].ToByteArray());
            flashData.AddRange(flash.Colours[1].ToByteArray());
            flashData.AddRange(flash.Colours[2].ToByteArray());
            Interaction.PreviewFlash(flashData.ToArray());
        }

        public static void PlaySound(Sound sound)
        {
            Interaction.PlaySound(sound, 3);
        }

        public static void WritePulse(IlluminationSetting pulseEffect, byte[] pulseEffectData)
        {
            // Each preset owns 8192 bytes (512*16) of pulse flash, so slot 1 writes at
            // PulseStartOffset + 8192. The first 256 bytes are then copied into the cached
            // descriptor, so data shorter than 256 bytes makes Array.Copy throw.
            Interaction.WriteToFlashAt(pulseEffect.PulseStartOffset + (uint)(CurrentPresetNumber * 512 * 16), (uint)pulseEffectData.Length, pulseEffectData);
            Array.Copy(pulseEffectData, 0, pulseEffect.PulseDescriptor, 0, 0x100);
        }

        public static void UploadManagerPreset(ManagerPreset mp)
        {
            // Flash is written before the EEPROM; a crystal mismatch throws before anything is
            // written.
            if (mp.HasCrystal && !HasCrystal)
            {
                throw new Exception("Tried to write crystal preset to non crystal saber");
            }
            WritePulse(CurrentPreset.BladeIllumination, mp.PulseEffectContents);
            UploadSoundTable(mp.SoundTable);
            if (mp.HasCrystal)
            {
                WritePulse(CurrentPreset.CrystalOn.Illumination, mp.CrystalOnPulseEffectContents);
                WritePulse(CurrentPreset.CrystalOff.Illumination, mp.CrystalOffPulseEffectContents);
            }

            // The cached preset is refreshed from the file's bytes only after the saber writes.
            // FromEepromContents zero-pads a 160-byte block to 224 bytes.
            Interaction.WriteToPresetAt(0, mp.EepromContents, true);
            Interaction.ReloadHum();
            CurrentPreset.FromEepromContents(mp.EepromContents);
            CurrentPreset.FromFlashContents(mp.SoundTable, mp.PulseEffectDescriptor, mp.CrystalOnPulseEffectDescriptor, mp.CrystalOffPulseEffectDescriptor);
        }
    }

}
