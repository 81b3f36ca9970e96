/*
 * Represents one sound's sample bytes and its 26-byte sound-table entry, and adds small bit, range
 * and array helpers. Each new Sound takes its ID and start address from two static counters and
 * advances them, so IDs and addresses follow construction order across all instances. ToTableArray
 * writes the entry. FromTableArray and FromTableArrayShort read the same layout back and turn fade
 * buffer counts into percentages rounded to tens.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalvoTia.Backend
{
    public class Sound
    {
        /// <summary>
        /// Both counters are shared by every instance and hold the next ID and the next sample
        /// address. Whoever builds a set of sounds must reset them first, as SoundFont's
        /// constructors do.
        /// </summary>
        public static int CurrentIDOffset { get; set; }
        public static int CurrentAddressOffset { get; set; }
        public int Address { get; set; }
        public int Volume { get; set; }
        public int FadeInPercent { get; set; }
        public int FadeOutPercent { get; set; }

        public int ID { get; }
        public string Name { get; }
        public int BufferCount { get; }
        public byte[] Samples { get; }
        public FlashEffectSetting Flash { get; private set; }
        public bool CanPlay { get; }

        /// <summary>
        /// Copies metadata but keeps a reference to the same Samples array, and leaves the static
        /// counters untouched. Address, Volume, fades and flash data are restored by round-tripping
        /// the source's own entry through FromTableArrayShort. The fresh Flash must exist before
        /// that call, because the call fills it.
        /// </summary>
        public Sound(Sound tocopy)
        {
            this.BufferCount = tocopy.BufferCount;
            this.Samples = tocopy.Samples;
            this.Name = tocopy.Name;
            this.Flash = new FlashEffectSetting(FlashEffectSetting.Adaptive);
            this.ID = tocopy.ID;
            this.CanPlay = tocopy.CanPlay;
            this.FromTableArrayShort(tocopy.ToTableArray());
        }
        public Sound(string name, byte[] samples, bool canPlay)
        {
            // Integer division drops any tail shorter than 480 bytes. For example, 1000 bytes give
            // 2 buffers, and the address counter then advances by 960, not 1000.
            this.BufferCount = (samples.Length / 480);
            this.Samples = samples;
            this.Name = name;
            this.Flash = new FlashEffectSetting(FlashEffectSetting.Adaptive);

            this.ID = CurrentIDOffset;
            this.Address = CurrentAddressOffset;
            CurrentIDOffset++;
            CurrentAddressOffset += (BufferCount * 480);
            this.CanPlay = canPlay;
        }

        /// <summary>
        /// The chained constructor runs first, so ID, BufferCount and a default Flash are already
        /// set when the stored entry for this ID is read.
        /// </summary>
        public Sound(string name, byte[] samples, byte[] origTable, bool canPlay = true) : this(name, samples, canPlay)
        {
            FromTableArray(origTable);
        }

        public Sound(string name, byte[] samples, int volume, int fadeIn, int fadeOut, bool IsFlash = false, bool canPlay = true) : this(name, samples, canPlay)
        {
            this.Volume = volume;
            this.FadeInPercent = fadeIn;
            this.FadeOutPercent = fadeOut;

            // Only flash sounds get a step size derived from the sample length; the others keep
            // the default adaptive flash.
            if (IsFlash)
            {
                this.Flash = new FlashEffectSetting(FlashEffectSetting.Adaptive, GetFlickerStepSize());
            }
        }

        public void FromTableArray(byte[] b)
        {
            // Entries are 26 bytes each and indexed by ID, so ID 3 reads bytes 78 to 103. Bytes
            // 4-5 are skipped because BufferCount comes from the samples.
            var data = b.SubArray((ID * 26), 26);
            this.Address = (int)BitConverter.ToUInt32(data, 0);
            this.Volume = data[6];
            // Converts fade buffers to a percentage of 2*BufferCount: with 50 buffers, a stored 10
            // gives 1000/100 = 10. BufferCount must be at least 1, or this integer division
            // throws.
            this.FadeInPercent = RoundToNearestTen(data[7] * 100 / (this.BufferCount * 2));
            this.FadeOutPercent = RoundToNearestTen(data[8] * 100 / (this.BufferCount * 2));
            this.Flash.FromFlashByteArray(data.SubArray(9, 17));

        }

        /// <summary>
        /// Same decoding as FromTableArray, but for a single entry that starts at index 0.
        /// </summary>
        public void FromTableArrayShort(byte[] data)
        {
            this.Address = (int)BitConverter.ToUInt32(data, 0);
            this.Volume = data[6];
            this.FadeInPercent = RoundToNearestTen(data[7] * 100 / (this.BufferCount * 2));
            this.FadeOutPercent = RoundToNearestTen(data[8] * 100 / (this.BufferCount * 2));
            this.Flash.FromFlashByteArray(data.SubArray(9, 17));

        }




        /// <summary>
        /// Layout: 4-byte address, 2-byte buffer count, volume byte, fade-in byte, fade-out byte,
        /// then the flash bytes. Multi-byte values use BitConverter's machine byte order.
        /// </summary>
        public byte[] ToTableArray()
        {
            List<byte> b = new List<byte>();
            b.AddRange(BitConverter.GetBytes((uint)this.Address));
            b.AddRange(BitConverter.GetBytes((ushort)this.BufferCount));
            b.Add((byte)(this.Volume));
            b.Add(FadePercentToBuffers(this.FadeInPercent));
            b.Add(FadePercentToBuffers(this.FadeOutPercent));
            b.AddRange(this.Flash.ToByteArray());
            return b.ToArray();
        }
        private byte FadePercentToBuffers(int FadePercent)
        {
            // Inverse of the read-side conversion: 50 buffers at 10% give 100*10/100 = 10. The
            // result is then limited to Volume before the cast to byte.
            int temp = (((2 * this.BufferCount) * FadePercent) / 100);
            return (temp <= this.Volume) ? (byte)temp : (byte)(this.Volume);
        }

        private byte GetFlickerStepSize()
        {

            // Worked case: 22050 bytes give runMillis 1000, then 2000/5/10 = 40 and 40/3 = 13, and
            // the closest candidate is 8. With 4410 bytes the chain is 200, 8, 2, and 2 is chosen.
            // OrderBy is stable, so the earliest candidate wins any tie.
            int runMillis = (1000 * this.Samples.Length / 22050);
            byte bestStepSize = (byte)((2 * runMillis / 5 / 10) / 3);
            List<byte> steps = new List<byte>();
            steps.Add(8);
            steps.Add(5);
            steps.Add(4);
            steps.Add(3);
            steps.Add(2);
            steps.Add(1);
            return steps.OrderBy(item => Math.Abs(bestStepSize - item)).First();
        }

        private static int RoundToNearestTen(int a)
        {
            // Halfway values round down: 15 gives 10, and 16 gives 20.
            int downRound = ((a / 10) * 10);
            int upRound = downRound + 10;
            return ((a - downRound) <= (upRound - a)) ? downRound : upRound;
        }





    }

    public static class UtilityExtensions
    {
        /// <summary>
        /// Both ends are inclusive: 5.IsWithin(1, 5) is true.
        /// </summary>
        public static bool IsWithin<T>(this T value, T minimum, T maximum)
    where T : System.IComparable<T>
        {
            if (value.CompareTo(minimum) < 0)
                return false;
            if (value.CompareTo(maximum) > 0)
                return false;
            return true;
        }


        #region Bits

        /// <summary>
        /// Converts the given number to a roman numeral.
        /// </summary>
        /// <param name="decimalNumber">The number to convert.</param>
        private static string ToRoman(int decimalNumber)
        {


            // Values below zero or above 3999 throw. Zero passes this check and yields an empty
            // string.
            if (decimalNumber < 0 || decimalNumber > 3999)
                throw new ArgumentOutOfRangeException("insert value betwheen 1 and 3999");
            if (decimalNumber < 1) return string.Empty;
            // The greedy recursion takes the largest symbol that fits, so 1994 becomes M, CM, XC,
            // IV.
            if (decimalNumber >= 1000) return "M" + ToRoman(decimalNumber - 1000);
            if (decimalNumber >= 900) return "CM" + ToRoman(decimalNumber - 900);
            if (decimalNumber >= 500) return "D" + ToRoman(decimalNumber - 500);
            if (decimalNumber >= 400) return "CD" + ToRoman(decimalNumber - 400);
            if (decimalNumber >= 100) return "C" + ToRoman(decimalNumber - 100);
            if (decimalNumber >= 90) return "XC" + ToRoman(decimalNumber - 90);
            if (decimalNumber >= 50) return "L" + ToRoman(decimalNumber - 50);
            if (decimalNumber >= 40) return "XL" + ToRoman(decimalNumber - 40);
            if (decimalNumber >= 10) return "X" + ToRoman(decimalNumber - 10);
            if (decimalNumber >= 9) return "IX" + ToRoman(decimalNumber - 9);
            if (decimalNumber >= 5) return "V" + ToRoman(decimalNumber - 5);
            if (decimalNumber >= 4) return "IV" + ToRoman(decimalNumber - 4);
            if (decimalNumber >= 1) return "I" + ToRoman(decimalNumber - 1);
            throw new Exception("Impossible state reached");
        }
        public static string ToRomanString(this uint me)
        {
            // The cast turns values above int.MaxValue negative, and ToRoman then throws.
            return ToRoman((int)me);
        }
        private static void SetBit(ref int value, int setto, int bitposition)
        {
            // Only values above 1 throw. A value of 1 sets the bit; any other value, including a
            // negative one, clears it.
            if(setto>1)
            {
                throw new ArgumentOutOfRangeException(nameof(setto));

            }
            if (setto == 1)
            {
                value = value | (0x01 << bitposition);
            }
            else
            {
                value = value & (~(0x01 << bitposition));
            }

        }
        private static int CheckBit(int value, int bitposition)
        {
            return ((value >> bitposition) & 0x01);
        }

        public static void SetBits(this ref int dest, int source, int startofbitfield, int lenghtofbitfield)
        {
            // Copies the low lenghtofbitfield bits of source into dest from startofbitfield upward
            // and leaves other bits alone. For example, dest 0, source 0b101, start 2, length 3
            // gives 0b10100 = 20.
            for (int i = 0; i < lenghtofbitfield; i++)
            {
                SetBit(ref dest, CheckBit(source, i), startofbitfield + i);
            }
        }
        public static int ReadFromBitfield(this ref byte me, int startofbitfield, int lenghtofbitfield)
        {
            // Moves bits from startofbitfield onward into the low bits of the result. For example,
            // 0b10110000 read from bit 4 for 4 bits gives 0b1011 = 11.
            int newvalue = 0;
            for (int i = 0; i < lenghtofbitfield; i++)
            {
                SetBit(ref newvalue, CheckBit(me, startofbitfield + i), i);
            }
            return newvalue;
        }
        #endregion




        #region Map

        public static double Map(this double value, double fromSource, double toSource, double fromTarget, double toTarget)
        {
            // The mapping is linear and unclamped, so inputs outside the source range map outside
            // the target range.
            return fromTarget + (value - fromSource) * (toTarget - fromTarget) / (toSource - fromSource);
        }

        public static int Map(this int value, int fromSource, int toSource, int fromTarget, int toTarget)
        {
            // Clamping assumes fromSource is not above toSource. The integer division truncates: 5
            // mapped from 0-10 onto 0-255 gives 1275/10 = 127.
            if (value > toSource) value = toSource;
            if (value < fromSource) value = fromSource;

            return fromTarget + (value - fromSource) * (toTarget - fromTarget) / (toSource - fromSource);
        }
        #endregion 

        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            T[] result = new T[length];
            // Array.Copy throws when index plus length runs past the end of data.
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        public static T[] SubArray<T>(this T[] data, uint index, uint length)
        {
            T[] result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

    }
}
