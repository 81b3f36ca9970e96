/*
 * Tests backend types with no saber attached. A patterned 224-byte image, adjusted so each byte is
 * one Preset reads back as written, must survive FromEepromContents then ToEepromContents
 * unchanged. A new SoundFont must number its sounds and fill its table in group order. A blade
 * colour set above the blade's limit must be scaled down, both in the view model and in the preset
 * colour it wraps.
 */
using RalvoTia.Backend;
using Xunit;

namespace RalvoTia.Tests
{
    public class BackendTests
    {
        [Fact]
        public void PresetImageComesBackUnchanged()
        {
            // The pattern i * 7 + 3 wraps at 256, so byte 40 is 283 - 256 = 27; neighbours always
            // differ by 7, so a setting read from the wrong offset changes the image.
            var image = new byte[224];
            for (var i = 0; i < image.Length; i++)
                image[i] = (byte)(i * 7 + 3);
            // Sound-set counts (offset, count, max): slots past the count are saved as zero.
            foreach (var (offset, count, max) in new[] { (51, 3, 8), (78, 6, 6), (103, 0, 4), (115, 8, 8), (126, 2, 6), (147, 6, 6) })
            {
                // For (51, 3, 8) the count byte is 51 and k runs 3..7, so bytes 55 to 59 are
                // zeroed.
                image[offset] = (byte)count;
                for (var k = count; k < max; k++) image[offset + 1 + k] = 0;
            }
            // Flash timings repeat one byte five times.
            foreach (var offset in new[] { 33, 60, 85 })
                for (var k = 1; k < 5; k++) image[offset + k] = image[offset];
            // Flicker bytes with type 1, which reads back as written.
            foreach (var offset in new[] { 158, 169, 201 }) image[offset] = 0x0F;
            // Bytes no setting owns: 142 (random selection), 154 and 217..223.
            foreach (var offset in new[] { 142, 154, 217, 218, 219, 220, 221, 222, 223 }) image[offset] = 0;

            var preset = new Preset();
            preset.FromEepromContents(image);

            // Assert.Equal on arrays compares element by element, so one dropped, shifted or
            // normalised byte fails the test.
            Assert.Equal(image, preset.ToEepromContents());
        }

        [Fact]
        public void SoundFontNumbersSoundsInGroupOrderAndFillsItsTable()
        {
            var font = new SoundFont();
            // The order of this array is the order the IDs and table addresses are expected to run
            // in, one group after another.
            var groups = new[] { font.Utility, font.Clashes, font.Deflects, font.Tackles, font.Hums, font.PowerOns, font.Swings, font.PowerOffs, font.Whirls, font.SmoothSwings };
            var table = font.GetCurrentSoundTable();

            Assert.Equal(3, font.Utility.Count);
            Assert.Equal(4096, table.Length);
            var id = 0;
            // The first sound's expected address; each sound moves it on by its buffer count times
            // 480, so a 10-buffer sound adds 4800.
            var address = 0x2B020;
            foreach (var group in groups)
            {
                Assert.NotEmpty(group);
                Assert.Equal(group.Select(s => s.Name).OrderBy(n => n), group.Select(s => s.Name));
                foreach (var sound in group)
                {
                    Assert.Equal(id, sound.ID);
                    // Each sound's entry is 26 bytes at ID * 26, and its first four bytes, read as
                    // an Int32, are the address.
                    Assert.Equal(address, BitConverter.ToInt32(table, id * 26));
                    address += sound.BufferCount * 480;
                    id++;
                }
            }
            Assert.Equal(font.Clashes.Select(s => s.ID), font.ClashIDs);
            // FlashEffectLength must be a multiple of 32 that holds one 26-byte entry per clash,
            // deflect and tackle sound plus at least one byte; with 5 such sounds the range is 131
            // to 162, so only 160 passes.
            Assert.Equal(0u, SoundFont.FlashEffectLength % 32);
            Assert.InRange(SoundFont.FlashEffectLength, 26u * (uint)(font.Clashes.Count + font.Deflects.Count + font.Tackles.Count) + 1, 26u * (uint)(font.Clashes.Count + font.Deflects.Count + font.Tackles.Count) + 32);
        }

        [Fact]
        public void BladeColourOverItsMaximumIsScaledDown()
        {
            // The view model wraps the current preset's static colour, so the second assertion
            // sees the same values in that colour's own byte order.
            var colour = new ColourViewModel(Saber.CurrentPreset.BladeIllumination.StaticColour);
            // Starting from all zero keeps earlier channel values out of the sum checked below.
            colour.SetColour(0, 0, 0, 0);
            colour.R = 255;
            colour.G = 255;
            colour.B = 255;

            // 765 is over the blade's 512, so every channel becomes 255 * 512 / 765.
            Assert.Equal(new byte[] { 170, 170, 170, 0 }, colour.ToArray());
            Assert.Equal(new byte[] { 0, 170, 170, 170 }, Saber.CurrentPreset.BladeIllumination.StaticColour.ToByteArray());
        }
    }
}
