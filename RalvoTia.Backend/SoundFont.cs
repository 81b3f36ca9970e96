/*
 * Builds the full set of sounds from embedded resources, grouped by category, and produces the
 * sound table and the concatenated sample data. Both constructors reset Sound's static ID and
 * address counters, then load the categories in a fixed order. As a result, IDs run upward from 0
 * through Utility, Clashes, Deflects, Tackles, Hums, PowerOns, Swings, PowerOffs, Whirls and
 * SmoothSwings, and each sound's index in AllSounds equals its ID. That equality lets
 * GetCurrentSoundTable write entry i at i*26 while Sound.FromTableArray reads at ID*26.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace RalvoTia.Backend
{
    public class SoundFont
    {
        public static void SetVersion(string version)
        {
            // Only "LR" and "HR" are accepted. Version must be set before the counts below,
            // because GetSoundsByType filters resources by it.
            if (version != "LR" && version != "HR")
            {
                throw new Exception("Improper soundfont version");
            }
            Version = version;
            FlashEffectLength = (uint)((GetSoundsByType(".Clashes").Count + GetSoundsByType(".Deflects").Count + GetSoundsByType(".Tackles").Count) * 26);
            // Rounds up to a multiple of 32 by adding the shortfall: 10 sounds give 260, and
            // 260+32-4 = 288. An exact multiple such as 416 still gains a full 32 and becomes 448.
            FlashEffectLength = FlashEffectLength + 32 - (FlashEffectLength % 32);
        }

        private static string Version { get; set; } = "HR";
        public static uint FlashEffectsOffset { get; }=0x4E;
        public static uint FlashEffectLength { get; private set; } = 0;

        /// <summary>
        /// Runs before any static member is used, so FlashEffectLength is already computed for
        /// "HR".
        /// </summary>
        static SoundFont()
        {
            SetVersion("HR");
        }
        public List<Sound> Swings { get; } = new List<Sound>();
        public List<Sound> Clashes { get; } = new List<Sound>();
        public List<Sound> Whirls { get; } = new List<Sound>();
        public List<Sound> Hums { get; } = new List<Sound>();
        public List<Sound> Tackles { get; } = new List<Sound>();
        public List<Sound> PowerOffs { get; } = new List<Sound>();
        public List<Sound> PowerOns { get; } = new List<Sound>();
        public List<Sound> Deflects { get; } = new List<Sound>();
        public List<Sound> Utility { get; } = new List<Sound>();
        public List<Sound> SmoothSwings { get; } = new List<Sound>();
        protected List<Sound> AllSounds { get; } = new List<Sound>();


        /// <summary>
        /// These lists hold the IDs of the clash, deflect and tackle sounds in load order.
        /// </summary>
        public List<int> ClashIDs { get; } = new List<int>();
        public List<int> DeflectIDs { get; } = new List<int>();
        public List<int> TackleIDs { get; } = new List<int>();

        /// <summary>
        /// Holds the table as built at construction. Its 4096 bytes fit at most 157 entries of 26
        /// bytes, so a 158th sound would make GetCurrentSoundTable throw.
        /// </summary>
        public byte[] BaseSoundTable = new byte[16 * 256];

        public SoundFont()
        {
            // Resetting the shared counters here makes this font's IDs start at 0 and its
            // addresses at 0x2B020. Constructing any other Sound in the meantime would shift them.
            Sound.CurrentIDOffset = 00;
            Sound.CurrentAddressOffset = 0x2B020;
            GetAllSoundsDefault(".Utility", this.Utility, 70, 10, 10);
            GetAllSoundsDefault(".Clashes", this.Clashes, 120, 00, 10, ClashIDs);
            GetAllSoundsDefault(".Deflects", this.Deflects, 120, 00, 10, DeflectIDs);
            GetAllSoundsDefault(".Tackles", this.Tackles, 120, 00, 00, TackleIDs);
            GetAllSoundsDefault(".Hums", this.Hums, 64, 00, 00);
            GetAllSoundsDefault(".PowerOns", this.PowerOns, 128, 00, 50);
            GetAllSoundsDefault(".Swings", this.Swings, 100, 10, 10);
            GetAllSoundsDefault(".PowerOffs", this.PowerOffs, 128, 80, 00);
            GetAllSoundsDefault(".Whirls", this.Whirls, 100, 10, 10);
            GetAllSoundsDefault(".SmoothSwings", this.SmoothSwings, 00, 00, 00);
            this.GetCurrentSoundTable().CopyTo(BaseSoundTable, 0);
        }

        /// <summary>
        /// Clashes, Deflects and Tackles take their address, volume, fades and flash data from
        /// origTable at their ID's entry. Utility is still loaded first with defaults, so these
        /// categories get the same IDs as with the default constructor.
        /// </summary>
        public SoundFont(byte[] origTable)
        {
            Sound.CurrentIDOffset = 00;
            Sound.CurrentAddressOffset = 0x2B020;
            GetAllSoundsDefault(".Utility", this.Utility, 70, 10, 10);
            GetAllSounds(".Clashes", this.Clashes, origTable, ClashIDs);
            GetAllSounds(".Deflects", this.Deflects, origTable, DeflectIDs);
            GetAllSounds(".Tackles", this.Tackles, origTable, TackleIDs);
            GetAllSoundsDefault(".Hums", this.Hums, 64, 00, 00);
            GetAllSoundsDefault(".PowerOns", this.PowerOns, 128, 00, 50);
            GetAllSoundsDefault(".Swings", this.Swings, 100, 10, 10);
            GetAllSoundsDefault(".PowerOffs", this.PowerOffs, 128, 80, 00);
            GetAllSoundsDefault(".Whirls", this.Whirls, 100, 10, 10);
            GetAllSoundsDefault(".SmoothSwings", this.SmoothSwings, 00, 00, 00);
            this.GetCurrentSoundTable().CopyTo(BaseSoundTable, 0);
        }
        public Sound GetSoundByID(int id)
        {
            // Linear search; returns null when no sound has that ID.
            foreach (Sound s in this.AllSounds)
            {
                if (s.ID == id) return s;
            }
            return null;
        }

        public byte[] GetCurrentSoundTable()
        {
            byte[] sta = new byte[16 * 256];
            // Bytes after the last entry stay zero.
            for (int i = 0; i < this.AllSounds.Count; i++)
            {
                this.AllSounds[i].ToTableArray().CopyTo(sta, (i * 26));
            }
            return sta;
        }
        public List<byte> GenerateSamples()
        {
            List<byte> b = new List<byte>();
            // Samples are appended in AllSounds order, which is the order in which addresses were
            // assigned.
            foreach (Sound s in AllSounds)
            {
                b.AddRange(s.Samples);
            }
            return b;
        }

        public void SaveAllSoundTablechanges()
        {
            // Replaces the snapshot with a new array rather than writing into the old one.
            this.BaseSoundTable = this.GetCurrentSoundTable();
        }
        public static byte[] GetRandomIDTable()
        {
            // Concatenates eight 32-byte rows, the first all zeros, into 256 bytes and zero-pads
            // the result to 4096.
            List<byte> t = new List<byte>();
            byte[] first = new byte[32];
            byte[] second = new byte[] { 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 1, 0, 1, 0, 0, 1, 0, 1, 1 };
            byte[] third = new byte[] { 0, 2, 1, 0, 0, 2, 1, 2, 0, 1, 1, 2, 0, 1, 2, 0, 2, 1, 2, 0, 2, 1, 0, 2, 2, 0, 1, 0, 2, 1, 0, 1 };
            byte[] fourth = new byte[] { 0, 2, 1, 3, 2, 0, 3, 1, 2, 3, 2, 1, 0, 3, 2, 2, 1, 0, 3, 1, 2, 3, 0, 2, 3, 0, 1, 2, 3, 0, 1, 1 };
            byte[] fifth = new byte[] { 0, 4, 2, 0, 3, 1, 0, 3, 2, 4, 1, 0, 2, 4, 3, 0, 2, 1, 4, 0, 3, 2, 4, 3, 0, 1, 0, 4, 2, 0, 3, 1 };
            byte[] sixth = new byte[] { 0, 5, 2, 4, 1, 0, 2, 3, 2, 4, 0, 5, 1, 2, 0, 5, 3, 4, 0, 3, 2, 1, 5, 0, 3, 1, 4, 3, 0, 5, 3, 2 };
            byte[] seventh = new byte[] { 0, 3, 6, 2, 1, 5, 4, 0, 4, 3, 5, 1, 6, 3, 4, 0, 5, 2, 1, 3, 4, 5, 6, 0, 3, 6, 4, 5, 3, 1, 6, 6 };
            byte[] eighth = new byte[] { 0, 3, 2, 4, 6, 1, 7, 5, 2, 6, 3, 7, 1, 0, 5, 6, 3, 7, 2, 6, 4, 3, 2, 7, 3, 1, 2, 0, 7, 3, 2, 0 };
            t.AddRange(first);
            t.AddRange(second);
            t.AddRange(third);
            t.AddRange(fourth);
            t.AddRange(fifth);
            t.AddRange(sixth);
            t.AddRange(seventh);
            t.AddRange(eighth);
            byte[] q = new byte[4096];
            t.CopyTo(q, 0);
            return q;



        }
        protected void GetAllSounds(string folderName, List<Sound> target, byte[] origTable, List<int> Ids = null)
        {

            var sounds = GetSoundsByType(folderName);
            foreach (var pair in sounds)
            {
                var smpl = pair.Value;
                var name = pair.Key;
                Sound s;
                // Tackle and smooth-swing sounds are created with canPlay false; every other
                // category read from the table can play.
                if (folderName.Contains("Tackles") || folderName.Contains("Smooth"))
                {
                    s = new Sound(name, smpl, origTable, false);
                }
                else
                {
                    s = new Sound(name, smpl, origTable, true);

                }
                target.Add(s);
                AllSounds.Add(s);
                if (Ids != null) Ids.Add(s.ID);
            }
        }
        protected void GetAllSoundsDefault(string folderName, List<Sound> target, int volume, int fadeIn, int fadeOut, List<int> Ids = null)
        {

            var sounds = GetSoundsByType(folderName);
            foreach (var pair in sounds)
            {
                Sound s;
                var smpl = pair.Value;
                var name = pair.Key;
                // Clashes and deflects get a flash step size and can play. Tackles also get a step
                // size but cannot play. Smooth swings get neither, and the remaining categories
                // can play without a flash step size.
                if ((folderName.Contains("Clashes") || folderName.Contains("Deflects")))
                {
                    s = new Sound(name, smpl, volume, fadeIn, fadeOut, true);
                }
                else if ((folderName.Contains("Tackles")))
                {
                    s = new Sound(name, smpl, volume, fadeIn, fadeOut, true, false);
                }
                else if ((folderName.Contains("Smooth")))
                {
                    s = new Sound(name, smpl, volume, fadeIn, fadeOut, false, false);
                }
                else
                {
                    s = new Sound(name, smpl, volume, fadeIn, fadeOut, false, true);
                }

                target.Add(s);
                AllSounds.Add(s);
                if (Ids != null) Ids.Add(s.ID);
            }
        }

        /// <summary>
        /// SortedList orders each category by name, which fixes the order of IDs within it. A
        /// duplicate name makes Add throw.
        /// </summary>
        private static SortedList<string, byte[]> GetSoundsByType(string folderName)
        {
            var sounds = new SortedList<string, byte[]>();

            //from resource folder
            var soundfontDir = "LHDesigner.Backend.Resources.SoundFont." + Version + folderName + ".";
            var assembly = Assembly.GetExecutingAssembly();

            foreach (string resourceName in assembly.GetManifestResourceNames())
            {
                // Matches any resource whose name merely contains both strings, not only those
                // that start with soundfontDir.
                if (resourceName.Contains(folderName) && resourceName.Contains(Version))
                {
                    // Strips the prefix and extension, turns "%20" into spaces, and removes every
                    // lowercase "i".
                    var name = resourceName.Replace(soundfontDir, "").Replace(".raw", "").Replace("%20", " ").Replace("i", "");
                    var samples = new System.IO.MemoryStream();
                    using var stream = assembly.GetManifestResourceStream(resourceName);
                    stream?.CopyTo(samples);
                    // Lengths that are not a multiple of 480 are only traced; the sound is still
                    // added.
                    if (samples.Length % 480 != 0)
                    {
                        Trace.WriteLine(name);
                    }

                    // Hum resources with "WEIRD" in their name are skipped unless Saber.Version is
                    // "3.0C".
                    if (!(Saber.Version != "3.0C" && folderName.Contains("Hums") && resourceName.Contains("WEIRD")))
                    {
                        sounds.Add(name, samples.ToArray());
                    }
                }
            }
            return sounds;
        }
    }
}
