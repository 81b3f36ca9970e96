/*
 * Models a saber preset as a tree of Setting objects, each tied to a byte offset in one shared
 * preset image. Loading passes the whole image to FromPresetByteArray, and each leaf reads its own
 * bytes at its absolute Position, while composite settings forward the same array to their
 * children. Leaf setters store the new value and call Upload at once, which sends that setting's
 * ToByteArray to Saber.Interaction at its Position while connected. Composites find their children
 * by reflecting over public Setting-typed properties, so children held in fields, arrays or lists
 * are handled by hand in the classes that own them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using static RalvoTia.Backend.Saber;

namespace RalvoTia.Backend
{
    /// <summary>
    /// A setting maps a value to Position, a byte offset in the preset image. Setters upload each
    /// change at once.
    /// </summary>
    public abstract class Setting
    {
        /// <summary>
        /// Absolute offset into the preset image, not relative to a parent. It stays writable so
        /// standalone objects can be placed after construction, as FlashEffectSetting does with its
        /// colours.
        /// </summary>
        public int Position;
        public Setting(int position)
        {
            Position = position;
        }
        /// <summary>
        /// src is the full preset image, not a slice, so implementations index it with Position
        /// directly and need the array to reach at least their last byte.
        /// </summary>
        public abstract void FromPresetByteArray(byte[] src);
        public virtual byte[] ToByteArray()
        {
            // Concatenates the public Setting-typed properties in Position order. A null property
            // throws here.
            var allSettings = GetAllSettingsFromThis();
            var arrConstructor = new List<byte>();
            // The reflected property order is not fixed, so sorting by Position is what puts child
            // bytes in offset order. Gaps between children are not filled, so the result matches
            // the image layout only when the children sit back to back.
            var orderedSettings = allSettings.OrderBy(p => p.Position).ToList();
            foreach (var set in orderedSettings)
            {
                var set_arr = set.ToByteArray();
                for (var i = 0; i < set_arr.Length; i++)
                    arrConstructor.Add(set_arr[i]);
            }
            return arrConstructor.ToArray();
        }
        /// <summary>
        /// Sends the whole ToByteArray in one preset write. No bulk flag is passed, so
        /// WriteToPresetAt carries it out only for payloads of 32 bytes or fewer.
        /// </summary>
        public virtual void Upload()
        {
            // A value changed while disconnected is held only in memory here, and it reaches the
            // device only through some later upload.
            if (!Saber.Interaction.IsConnected)
                return;
            // Only offsets 0 to 223 are written. The 1337 used by standalone constructors keeps
            // those objects off the device.
            if (Position >= 0 && Position < 224)
                Interaction.WriteToPresetAt((short)Position, ToByteArray());
        }
        /// <summary>
        /// Collects only public properties whose declared type strictly derives from Setting, so a
        /// property typed as Setting itself, an array of settings or a List is not picked up. A
        /// property with no value comes back as null.
        /// </summary>
        protected List<Setting> GetAllSettingsFromThis()
        {
            var type = GetType();
            var res = new List<Setting>();
            foreach (var p in type.GetProperties())
                if (p.PropertyType.IsSubclassOf(typeof(Setting)))
                    res.Add(p.GetValue(this) as Setting);
            return res;
        }
    }

    /// <summary>
    /// Groups child settings held in public properties and lets reflection drive reading and
    /// uploading. It keeps the base ToByteArray, which concatenates the children.
    /// </summary>
    public abstract class MultiSetting : Setting
    {
        protected MultiSetting(int position) : base(position) { }
        /// <summary>
        /// Uploads every child at its own offset, so one call issues one write per child.
        /// </summary>
        public override void Upload()
        {
            // Each child runs its own Upload, so leaf connection and range checks still apply to
            // every child separately.
            var curr = GetAllSettingsFromThis();
            foreach (var set in curr)
                set.Upload();
        }

        /// <summary>
        /// Every child reads from the same full image at its own offset, so the order in which the
        /// children are visited does not matter here.
        /// </summary>
        public override void FromPresetByteArray(byte[] src)
        {
            foreach (var set in GetAllSettingsFromThis())
                set.FromPresetByteArray(src);
        }
    }

    /// <summary>
    /// Holds one byte value that is stored length times in a row, starting at Position.
    /// </summary>
    public class RepeatingByteSetting : Setting
    {
        private byte val;
        private int length;

        /// <summary>
        /// Each assignment uploads length copies of the value in a single write.
        /// </summary>
        public byte Value
        {
            get => val;
            set
            {
                val = value;
                Upload();
            }
        }

        public RepeatingByteSetting(int position, int length) : base(position)
        {
            this.length = length;
        }

        /// <summary>
        /// Standalone form for previews: position 1337 never uploads, and length 5 matches the
        /// flash timing block.
        /// </summary>
        public RepeatingByteSetting(byte val) : base(1337)
        {
            this.val = val;
            this.length = 5;
        }

        public override void FromPresetByteArray(byte[] src)
        {
            // Reads only the first byte, so all repeated bytes are taken to be equal.
            val = src[Position];
        }

        public override byte[] ToByteArray()
        {
            var output = new byte[length];
            for (var i = 0; i < length; i++)
                output[i] = val;

            return output;
        }
    }
    /// <summary>
    /// One byte at Position. Most leaf fields of the composite settings are instances of this.
    /// </summary>
    public class SingleByteSetting : Setting
    {
        private byte val;

        /// <summary>
        /// Each assignment sends a one-byte preset write at Position, even when the value is
        /// unchanged.
        /// </summary>
        public byte Value
        {
            get => val;
            set
            {
                val = value;
                Upload();
            }
        }

        public SingleByteSetting(int position) : base(position) { }

        public override void FromPresetByteArray(byte[] src)
        {
            val = src[Position];
        }
        public override byte[] ToByteArray()
        {
            return new byte[] { val };
        }
    }

    /// <summary>
    /// Writes to the general settings area instead of the preset, with no connection check.
    /// </summary>
    public class SingleGeneralSetting : SingleByteSetting
    {
        public SingleGeneralSetting(int position) : base(position) { }

        /// <summary>
        /// Unlike Setting.Upload there is no 0 to 223 range check, so any Position is cast to short
        /// and used as an offset into the general settings area.
        /// </summary>
        public override void Upload()
        {
            Interaction.WriteToSettingsAt((short)Position, ToByteArray());
        }
    }
    /// <summary>
    /// Stores up to four colour channels as ints and keeps their sum under an optional combined
    /// cap.
    /// </summary>
    public class ColourSetting : Setting
    {
        private int r;
        private int g;
        private int b;
        private int w;
        private int maxTotal;
        private bool rgbOnly;
        /// <summary>
        /// Every channel setter rescales through Recalculate before uploading, so raising one
        /// channel can lower the others. For example, with maxTotal 255 and G at 255, setting R to
        /// 255 leaves both R and G at 127.
        /// </summary>
        public int R
        {
            get => r;
            set
            {
                r = value;
                Recalculate();
                Upload();
            }
        }
        public int G
        {
            get => g;
            set
            {
                g = value;
                Recalculate();
                Upload();
            }
        }
        public int B
        {
            get => b;
            set
            {
                b = value;
                Recalculate();
                Upload();
            }
        }
        public int W
        {
            get => w;
            set
            {
                w = value;
                Recalculate();
                Upload();
            }
        }
        public bool RGBOnly => rgbOnly;
        public int MaxTotal => maxTotal;

        /// <summary>
        /// A maxTotal of 0 means no cap. RGBOnly stores three bytes instead of four.
        /// </summary>
        public ColourSetting(int position, int maxTotal = 0, bool RGBOnly = false) : base(position)
        {
            this.maxTotal = maxTotal;
            rgbOnly = RGBOnly;
        }

        /// <summary>
        /// Standalone white colour with no cap and four channels. The fields are set directly, so
        /// construction never uploads.
        /// </summary>
        public ColourSetting() : base(1337)
        {
            r = 255;
            g = 255;
            b = 255;
            w = 255;
        }

        /// <summary>
        /// Assigns all four channels before a single Recalculate and Upload, so a full colour
        /// change costs one write instead of the four that the channel setters would send.
        /// </summary>
        public void SetColour(byte r, byte g, byte b, byte w)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.w = w;
            Recalculate();
            Upload();
        }

        /// <summary>
        /// In RGB-only mode W is left as it was, since only three bytes are read.
        /// </summary>
        public override void FromPresetByteArray(byte[] src)
        {
            // Channels are stored in reverse, B G R or W B G R from Position upward, which
            // ToByteArray mirrors.
            if (rgbOnly)
            {
                r = src[Position + 2];
                g = src[Position + 1];
                b = src[Position + 0];
            }
            else
            {
                r = src[Position + 3];
                g = src[Position + 2];
                b = src[Position + 1];
                w = src[Position + 0];
            }
        }
        /// <summary>
        /// Each channel is cast to byte, which keeps only the low byte, so a channel of 256 would
        /// go out as 0.
        /// </summary>
        public override byte[] ToByteArray()
        {
            if (rgbOnly)
                return new byte[] { (byte)this.b, (byte)this.g, (byte)this.r };
            return new byte[] { (byte)w, (byte)this.b, (byte)this.g, (byte)this.r };
        }
        private void Recalculate()
        {
            // W counts toward the total even in RGB-only mode, where it is not stored.
            var total = r + g + b + w;
            // Scales every channel down proportionally once the sum reaches maxTotal. For example,
            // 255,255,0,0 with maxTotal 255 has a total of 510 and becomes 127,127,0,0. Integer
            // division rounds down, so the new sum can fall below the cap.
            if (maxTotal != 0 && total >= maxTotal)
            {
                r = r * maxTotal / total;
                g = g * maxTotal / total;
                b = b * maxTotal / total;
                w = w * maxTotal / total;
            }
        }
    }

    /// <summary>
    /// Layout is one count byte at Position, followed by MaxCount sound ID bytes.
    /// </summary>
    public class SoundSetSetting : Setting
    {
        /// <summary>
        /// Number of sound ID slots, fixed by the constructor. ToByteArray always emits 1 +
        /// MaxCount bytes, whatever the used count.
        /// </summary>
        public int MaxCount { get; set; }
        /// <summary>
        /// Setting one slot's Value uploads just that byte at its own offset, whereas uploading the
        /// whole set rewrites every slot.
        /// </summary>
        public SingleByteSetting[] SoundIDs { get; set; }
        public SingleByteSetting UsedCount { get; set; }
        /// <summary>
        /// For example, position 20 with 4 slots puts the count at 20 and the IDs at 21 to 24.
        /// </summary>
        public SoundSetSetting(int position, int maxSoundSetCount) : base(position)
        {
            SoundIDs = new SingleByteSetting[maxSoundSetCount];
            for (var i = 0; i < maxSoundSetCount; i++)
                SoundIDs[i] = new SingleByteSetting(position + 1 + i);
            MaxCount = maxSoundSetCount;
            UsedCount = new SingleByteSetting(position);
        }

        /// <summary>
        /// All slots are read, including those past the used count.
        /// </summary>
        public override void FromPresetByteArray(byte[] src)
        {
            foreach (var sound in SoundIDs)
                sound.FromPresetByteArray(src);
            UsedCount.FromPresetByteArray(src);
        }

        public override byte[] ToByteArray()
        {
            // Slots past the used count are written as zero rather than their stored IDs. A count
            // above MaxCount throws.
            var used = UsedCount.Value;
            var arr = new byte[1 + MaxCount];
            arr[0] = used;
            for (var i = 0; i < used; i++)
                arr[1 + i] = SoundIDs[i].Value;
            return arr;
        }
    }

    /// <summary>
    /// Two-byte effect: a packed bitfield byte followed by an intensity byte.
    /// </summary>
    public class BreathingSetting : Setting
    {
        private byte enabled;
        private byte type;
        private byte speed;
        private byte intensity;
        public byte Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                Upload();
            }
        }
        public byte Type
        {
            get => type;
            set
            {
                type = value;
                Upload();
            }
        }
        public byte Speed
        {
            get => speed;
            set
            {
                speed = value;
                Upload();
            }
        }
        public byte Intensity
        {
            get => intensity;
            set
            {
                intensity = value;
                Upload();
            }
        }
        public BreathingSetting(int position) : base(position) { }

        /// <summary>
        /// First byte: bit 0 is enabled, bits 1 to 3 are type and bits 4 to 7 are speed. The second
        /// byte is intensity.
        /// </summary>
        public override void FromPresetByteArray(byte[] src)
        {
            enabled = (byte)src[Position].ReadFromBitfield(0, 1);
            type = (byte)src[Position].ReadFromBitfield(1, 3);
            speed = (byte)src[Position].ReadFromBitfield(4, 4);
            intensity = src[Position + 1];
        }
        /// <summary>
        /// Mirrors the bit layout read by FromPresetByteArray. The property getters used here do
        /// not upload.
        /// </summary>
        public override byte[] ToByteArray()
        {
            var r = 0;
            r.SetBits(Enabled, 0, 1);
            r.SetBits(Type, 1, 3);
            r.SetBits(Speed, 4, 4);
            return new byte[] { (byte)r, Intensity };
        }
    }
    /// <summary>
    /// Two-byte effect like BreathingSetting, but the first byte also carries a colour type bit and
    /// a two-bit field that combines type and speed.
    /// </summary>
    public class FlickeringSetting : Setting
    {
        private byte enabled;
        private byte colourType;
        private byte type;
        private byte speed;
        private byte intensity;
        /// <summary>
        /// The two bits at 2 and 3 hold values 0 to 2 as a speed with type 0, while 3 means type 1.
        /// </summary>
        private int saberType
        {
            // For example, type 0 with speed 2 reads back as 2, while any nonzero type reads back
            // as 3. Given 3 or more, the setter sets type to 1 and leaves speed untouched.
            get => type == 0 ? speed : 3;
            set
            {
                if (value < 3)
                {
                    type = 0;
                    speed = (byte)value;
                }
                else
                    type = 1;
            }
        }


        public byte Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                Upload();
            }
        }

        public byte ColourType
        {
            get => colourType;
            set
            {
                colourType = value;
                Upload();
            }
        }
        public byte Type
        {
            get => type;
            set
            {
                type = value;
                Upload();
            }
        }
        public byte Speed
        {
            get => speed;
            set
            {
                speed = value;
                Upload();
            }
        }
        public byte Intensity
        {
            get => intensity;
            set
            {
                intensity = value;
                Upload();
            }
        }
        public FlickeringSetting(int position) : base(position) { }

        public override void FromPresetByteArray(byte[] src)
        {
            enabled = (byte)src[Position].ReadFromBitfield(0, 1);
            colourType = (byte)src[Position].ReadFromBitfield(1, 1);
            // Assigning here also sets type. Speed is then taken from bits 4 to 7 on the next
            // line.
            saberType = (byte)src[Position].ReadFromBitfield(2, 2);
            speed = (byte)src[Position].ReadFromBitfield(4, 4);
            intensity = src[Position + 1];
        }
        public override byte[] ToByteArray()
        {
            var r = 0;
            r.SetBits(enabled, 0, 1);
            r.SetBits(colourType, 1, 1);
            // Bits 2 and 3 come from saberType, so they fold in type and speed, and speed is
            // written again in full from bit 4.
            r.SetBits(saberType, 2, 2);
            r.SetBits(speed, 4, 4);
            return new byte[] { (byte)r, Intensity };
        }
    }
    /// <summary>
    /// Pairs a breathing and a flickering effect in four consecutive bytes. It derives from Setting
    /// directly, yet the base ToByteArray still finds its two properties and yields the four bytes
    /// in offset order.
    /// </summary>
    public class ColourEffectSetting : Setting
    {
        public BreathingSetting Breathing { get; set; }
        public FlickeringSetting Flickering { get; set; }
        /// <summary>
        /// Breathing uses two bytes starting at position, and flickering uses the next two.
        /// </summary>
        public ColourEffectSetting(int position) : base(position)
        {
            Breathing = new BreathingSetting(position);
            Flickering = new FlickeringSetting(position + 2);
        }
        public override void FromPresetByteArray(byte[] src)
        {
            Breathing.FromPresetByteArray(src);
            Flickering.FromPresetByteArray(src);
        }
        /// <summary>
        /// Uploads each half at its own offset.
        /// </summary>
        public override void Upload()
        {
            Breathing.Upload();
            Flickering.Upload();
        }
    }
    /// <summary>
    /// Layout: an enabled byte, a threshold byte, then a sound set of 1 + maxSoundSetCount bytes.
    /// For example, 3 sounds make six bytes in total.
    /// </summary>
    public class WhirlSetting : MultiSetting
    {
        public SingleByteSetting Enabled { get; }
        public SingleByteSetting Threshold { get; }
        public SoundSetSetting Sounds { get; }

        public WhirlSetting(int position, int maxSoundSetCount) : base(position)
        {
            Enabled = new SingleByteSetting(position);
            Threshold = new SingleByteSetting(position + 1);
            Sounds = new SoundSetSetting(position + 2, maxSoundSetCount);
        }

        /// <summary>
        /// Concatenates the three children sorted by Position, the same way the base
        /// Setting.ToByteArray does.
        /// </summary>
        public override byte[] ToByteArray()
        {
            var arrConstructor = new List<byte>();
            var orderedSettings = GetAllSettingsFromThis().OrderBy(p => p.Position).ToList();
            foreach (var set in orderedSettings)
            {
                var set_arr = set.ToByteArray();
                for (var i = 0; i < set_arr.Length; i++)
                    arrConstructor.Add(set_arr[i]);
            }
            return arrConstructor.ToArray();
        }
    }
    /// <summary>
    /// A 17-byte flash: one timing value repeated five times, then three full four-channel colours.
    /// </summary>
    public class FlashEffectSetting : MultiSetting
    {
        public RepeatingByteSetting Timing { get; }
        /// <summary>
        /// Kept in a list rather than in properties, so reflection does not see these colours. The
        /// overrides below read, upload and serialise them by hand.
        /// </summary>
        public List<ColourSetting> Colours { get; } = new List<ColourSetting>();

        public FlashEffectSetting(int position) : base(position)
        {
            Timing = new RepeatingByteSetting(position, 5);
            Colours.Add(new ColourSetting(position + 5, 0, false));
            Colours.Add(new ColourSetting(position + 9, 0, false));
            Colours.Add(new ColourSetting(position + 13, 0, false));
        }
        /// <summary>
        /// Standalone preview: the timing is repeated five times and the three colours start white,
        /// with no uploads.
        /// </summary>
        public FlashEffectSetting(int position, byte timeInMs) : base(position)
        {
            // The timing comes from the standalone RepeatingByteSetting, so it sits at position
            // 1337 rather than at the position given here.
            Timing = new RepeatingByteSetting(timeInMs);
            Colours.Add(new ColourSetting() { Position = position + 5 });
            Colours.Add(new ColourSetting() { Position = position + 9 });
            Colours.Add(new ColourSetting() { Position = position + 13 });
        }

        public override void FromPresetByteArray(byte[] src)
        {
            // The base call reads Timing through its property. Colours sit in a list rather than
            // properties, so they are read here.
            base.FromPresetByteArray(src);
            foreach (var c in Colours)
                c.FromPresetByteArray(src);
        }

        public override void Upload()
        {
            // Colours sit in a list rather than properties, so the base call skips them.
            base.Upload();
            foreach (var c in Colours)
                c.Upload();
        }

        /// <summary>
        /// For example, Position 40 gives a 57-byte buffer with the record at 40 to 56. A source
        /// longer than 17 bytes makes CopyTo throw.
        /// </summary>
        public void FromFlashByteArray(byte[] src)
        {
            // Puts a bare 17-byte flash record at Position in a padded buffer so the preset-offset
            // readers can be reused.
            var newArr = new byte[Position + 17];
            src.CopyTo(newArr, Position);
            FromPresetByteArray(newArr);
        }

        /// <summary>
        /// 17 bytes: five timing bytes, then colours at 5, 9 and 13.
        /// </summary>
        public override byte[] ToByteArray()
        {
            var arr = new byte[17];
            Timing.ToByteArray().CopyTo(arr, 0);
            // Colour i lands at 5 + 4i, which gives offsets 5, 9 and 13. Each colour here has four
            // channels, so together they fill the array exactly.
            for (var i = 0; i < 3; i++)
                Colours[i].ToByteArray().CopyTo(arr, 5 + i * 4);
            return arr;
        }

        public static int Adaptive = 1337;
    }

    /// <summary>
    /// One byte at Position holding the hum ID. ToByteArray keeps only the low byte of the int.
    /// </summary>
    public class HumSetting : Setting
    {
        private int id;

        public int ID
        {
            get => id;
            set
            {
                id = value;
                Upload();
            }
        }

        public HumSetting(int position) : base(position) { }

        public override void FromPresetByteArray(byte[] src)
        {
            id = src[Position];
        }
        public override byte[] ToByteArray()
        {
            return new byte[] { (byte)id };
        }

        /// <summary>
        /// After the ID is written, the device is told to reload the hum.
        /// </summary>
        public override void Upload()
        {
            base.Upload();
            Interaction.ReloadHum();
        }
    }
    /// <summary>
    /// Sound level byte. Reading from the image takes the stored byte as it is, without the 0 to 3
    /// check that the setter applies.
    /// </summary>
    public class VolumeSetting : Setting
    {
        private int level;

        public int Level
        {
            get => level;
            set
            {
                // Out-of-range levels are replaced with 3 before uploading.
                if (value >= 0 && value < 4)
                    level = value;
                else
                    level = 3;
                Upload();
            }
        }

        public VolumeSetting(int position) : base(position) { }

        public override void FromPresetByteArray(byte[] src)
        {
            level = src[Position];
        }
        public override byte[] ToByteArray()
        {
            return new byte[] { (byte)level };
        }

        /// <summary>
        /// Like HumSetting, it writes the value first and then sends the reload command, here for
        /// the sound level.
        /// </summary>
        public override void Upload()
        {
            base.Upload();
            Interaction.ReloadSoundLevel();
        }
    }
    /// <summary>
    /// Static colour, colour source, pulse step count and colour effect. The static colour is
    /// capped at maxTotal.
    /// </summary>
    public class IlluminationSetting : MultiSetting
    {
        public ColourSetting StaticColour { get; private set; }
        public SingleByteSetting ColourSource { get; private set; }
        public SingleByteSetting PulseStepCount { get; private set; }
        public ColourEffectSetting Effect { get; private set; }
        /// <summary>
        /// PulseDescriptor and PulseStartOffset are not Setting-typed, so the reflective read,
        /// upload and serialisation all pass over them.
        /// </summary>
        public byte[] PulseDescriptor { get; } = new byte[256];
        public uint PulseStartOffset { get; }
        public IlluminationSetting(int position, int maxTotal, bool newPreset, uint offset) : base(position)
        {
            PulseStartOffset = offset;
            StaticColour = new ColourSetting(position, maxTotal);

            // Layouts differ by preset format. The newer one puts the source right after the four
            // colour bytes. The older one skips a byte and puts the effect at +156.
            if (newPreset)
            {
                ColourSource = new SingleByteSetting(position + 4);
                PulseStepCount = new SingleByteSetting(position + 5);
                Effect = new ColourEffectSetting(position + 6);
            }
            else
            {
                ColourSource = new SingleByteSetting(position + 5);
                PulseStepCount = new SingleByteSetting(position + 6);
                Effect = new ColourEffectSetting(position + 156);
            }
        }
        /// <summary>
        /// Concatenation leaves out the gaps between children. The newer layout gives ten
        /// back-to-back bytes from Position. In the older one, bytes +4 and +7 to +155 are absent,
        /// so the same ten bytes no longer line up with their offsets.
        /// </summary>
        public override byte[] ToByteArray()
        {
            return base.ToByteArray();
        }
    }
    /// <summary>
    /// Nine consecutive bytes: an uncapped four-channel blink colour at +0 to +3, then increment,
    /// blink start, mid, end and enabled at +4 to +8.
    /// </summary>
    public class FadeSetting : MultiSetting
    {
        public ColourSetting BlinkColour { get; private set; }
        public SingleByteSetting Increment { get; private set; }
        public SingleByteSetting BlinkStart { get; private set; }
        public SingleByteSetting BlinkMid { get; private set; }
        public SingleByteSetting BlinkEnd { get; private set; }
        public SingleByteSetting BlinkEnabled { get; private set; }

        public FadeSetting(int position) : base(position)
        {
            BlinkColour = new ColourSetting(position);
            Increment = new SingleByteSetting(position + 4);
            BlinkStart = new SingleByteSetting(position + 5);
            BlinkMid = new SingleByteSetting(position + 6);
            BlinkEnd = new SingleByteSetting(position + 7);
            BlinkEnabled = new SingleByteSetting(position + 8);
        }
    }
    /// <summary>
    /// Four consecutive one-byte behaviours starting at Position.
    /// </summary>
    public class ButtonSetting : MultiSetting
    {
        public SingleByteSetting OffBehaviour { get; private set; }
        public SingleByteSetting LedBehaviour { get; private set; }
        public SingleByteSetting TackleBehaviour { get; private set; }
        public SingleByteSetting DeflectBehaviour { get; private set; }

        public ButtonSetting(int position) : base(position)
        {
            OffBehaviour = new SingleByteSetting(position);
            LedBehaviour = new SingleByteSetting(position + 1);
            TackleBehaviour = new SingleByteSetting(position + 2);
            DeflectBehaviour = new SingleByteSetting(position + 3);
        }
    }
    /// <summary>
    /// Layout: the 17-byte flash effect, a type byte at +17 and a sound set from +18. The
    /// reflective loop calls FlashEffectSetting's own overrides, and those reach the flash colours
    /// for reading and uploading.
    /// </summary>
    public class FlashSetting : MultiSetting
    {
        public FlashEffectSetting Flash { get; }
        public SingleByteSetting Type { get; }
        public SoundSetSetting Sounds { get; }

        public FlashSetting(int position, int maxSoundSetCount) : base(position)
        {
            Flash = new FlashEffectSetting(position);
            Type = new SingleByteSetting(position + 17);
            Sounds = new SoundSetSetting(position + 18, maxSoundSetCount);
        }
    }

    /// <summary>
    /// An enabled byte followed by a four-channel colour at +1 to +4.
    /// </summary>
    public class DynamicColourSetting : MultiSetting
    {
        public SingleByteSetting Enabled { get; private set; }
        public ColourSetting Colour { get; private set; }
        public DynamicColourSetting(int position) : base(position)
        {
            Enabled = new SingleByteSetting(position);
            Colour = new ColourSetting(position + 1);
        }
    }
    /// <summary>
    /// A sensitivity byte, the swing sound set, then a whirl block with its own sound set, for 1 +
    /// (1 + maxSoundSetCount) + 2 + (1 + maxSoundSetCountWhirl) bytes in all.
    /// </summary>
    public class StaticSwingSetting : MultiSetting
    {
        public SingleByteSetting Sensitivity { get; private set; }
        public SoundSetSetting Sounds { get; private set; }
        public WhirlSetting Whirl { get; private set; }
        public StaticSwingSetting(int position, int maxSoundSetCount, int maxSoundSetCountWhirl) : base(position)
        {
            Sensitivity = new SingleByteSetting(position);
            Sounds = new SoundSetSetting(position + 1, maxSoundSetCount);
            // Whirl follows the sensitivity byte, the count byte and the sound IDs. For example,
            // position 0 with 4 sounds puts it at 6.
            Whirl = new WhirlSetting(position + 1 + maxSoundSetCount + 1, maxSoundSetCountWhirl);
        }
    }
    /// <summary>
    /// Thirteen single-byte parameters at +0 to +12, followed by a sound set from +13.
    /// </summary>
    public class SmoothSwingSetting : MultiSetting
    {
        public SingleByteSetting Sensitivity { get; private set; }
        public SingleByteSetting VolumeIncrement { get; private set; }
        public SingleByteSetting SwitchDelay { get; private set; }
        public SingleByteSetting SwitchLowThreshold { get; private set; }
        public SingleByteSetting SwitchHighThreshold { get; private set; }
        public SingleByteSetting FrequencyModulationEnabled { get; private set; }
        public SingleByteSetting FrequencyModulationLowThreshold { get; private set; }
        public SingleByteSetting FrequencyModulationIncrement { get; private set; }
        /// <summary>
        /// Private, so the property-based reading and uploading skip the byte at +8; ToByteArray
        /// leaves it zero, so the bytes after it keep their own offsets.
        /// </summary>
        private SingleByteSetting RandomSelectionEnabled { set => randomSelectionEnabled = value; }
        public SingleByteSetting VelocitySwitchEnabled { get; private set; }
        public SingleByteSetting VelocitySwitchThreshold { get; private set; }
        public SingleByteSetting VelocitySwitchCounterThreshold { get; private set; }
        public SingleByteSetting DebounceThreshold { get; private set; }
        public SoundSetSetting Sounds { get; private set; }

        private SingleByteSetting randomSelectionEnabled;

        public SmoothSwingSetting(int position, int maxSoundSetCount) : base(position)
        {
            Sensitivity = new SingleByteSetting(position);
            VolumeIncrement = new SingleByteSetting(position + 1);
            SwitchDelay = new SingleByteSetting(position + 2);
            SwitchLowThreshold = new SingleByteSetting(position + 3);
            SwitchHighThreshold = new SingleByteSetting(position + 4);
            FrequencyModulationEnabled = new SingleByteSetting(position + 5);
            FrequencyModulationLowThreshold = new SingleByteSetting(position + 6);
            FrequencyModulationIncrement = new SingleByteSetting(position + 7);
            RandomSelectionEnabled = new SingleByteSetting(position + 8);
            VelocitySwitchEnabled = new SingleByteSetting(position + 9);
            VelocitySwitchThreshold = new SingleByteSetting(position + 10);
            VelocitySwitchCounterThreshold = new SingleByteSetting(position + 11);
            DebounceThreshold = new SingleByteSetting(position + 12);
            Sounds = new SoundSetSetting(position + 13, maxSoundSetCount);
        }

        /// <summary>
        /// Unlike the base concatenation, each child is copied to its own offset relative to
        /// Position, so the byte at +8 stays zero in place. For example, MaxCount 4 gives an
        /// 18-byte array with the sound set at 13 to 17.
        /// </summary>
        public override byte[] ToByteArray()
        {
            var arr = new byte[13 + 1 + Sounds.MaxCount];
            foreach (var set in GetAllSettingsFromThis())
                set.ToByteArray().CopyTo(arr, set.Position - Position);
            return arr;
        }
    }

}
