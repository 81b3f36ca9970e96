/*
 * Decodes a statistics byte block into counters and timers at fixed offsets. If the block is all
 * zeros, the previous values are left in place.
 */
using System;

namespace RalvoTia.Backend
{
    public class StatisticsSetting
    {
        private int[] soundsPlayedCount = new int[4];
        public int[] SoundsPlayedCount => this.soundsPlayedCount;
        private int[] colourActiveTime = new int[4];
        public int[] ColourActiveTime => this.colourActiveTime;
        public int Ignitions { get; private set; }
        public int ButtonPresses { get; private set; }
        public int TotalTimeOn { get; private set; }
        private int TackleTime
        {
            set
            {
                this.tackleTime = value;
            }
        }
        private int tackleTime;

        public void FromByteArray(byte[] b)
        {
            int c = 0;
            for (int i = 0; i < b.Length; i++)
            {
                c += b[i];
            }
            // Bytes are never negative, so a sum of zero means every byte is zero.
            if (c == 0)
            {
                return;
            }
            for (int i = 0; i < 4; i++)
            {
                this.SoundsPlayedCount[i] = BitConverter.ToUInt16(b, 2 * i);
            }

            // Bytes 8-9 are skipped. Ignitions and ButtonPresses are 16-bit and the later fields
            // 32-bit, so b needs at least 38 bytes or BitConverter throws.
            this.Ignitions = BitConverter.ToUInt16(b, 10);
            this.ButtonPresses = BitConverter.ToUInt16(b, 12);

            for (int i = 0; i < 4; i++)
            {
                this.ColourActiveTime[i] = BitConverter.ToInt32(b, 14 + 4 * i);
            }

            // The tackle time is stored only in a private write-only field.
            this.TackleTime = BitConverter.ToInt32(b, 30);
            this.TotalTimeOn = BitConverter.ToInt32(b, 34);

        }
    }
}
