/*
 * Drives a device over a byte link that exists only through the delegates the caller assigns. Each
 * public method sends a one-byte command code, sometimes followed by fixed byte sequences, little
 * helpers' encoded addresses and a payload, and some then read a fixed-length reply through
 * GetArray. Only IsConnected and TryConnect check their delegate for null, so every delegate must
 * be assigned before any command is used. LoadData turns the disconnect callback off, retries a
 * data load with reconnects between failures, and then turns the callback back on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RalvoTia.Backend
{
    public class SaberCommunication
    {
        //Required delegates
        public Action<byte[], int> WriteArray;
        /// <summary>
        /// Takes the number of bytes expected and returns the reply; callers index or copy the
        /// result assuming it holds that many bytes.
        /// </summary>
        public Func<uint, byte[]> GetArray;
        public Func<bool> Connect;
        public Func<bool> GetConnectionStatus;
        public Action<bool> SetDisconnectCallback;

        /// <summary>
        /// Gives false instead of throwing when no status delegate has been assigned.
        /// </summary>
        public bool IsConnected => GetConnectionStatus != null && GetConnectionStatus();

        public byte GetVoltageStatus()
        {
            WriteByte(0x8F);
            return GetByte();
        }

        public bool TryConnect()
        {
            if (Connect != null)
                return Connect();
            return false;
        }

        public byte[] GetSaberInfo()
        {
            WriteByte(0x8D);
            return GetArray(6);
        }
        public void PreviewFlash(byte[] flashBytes)
        {
            // Any length other than 17 throws before the command byte goes out, so the device
            // never receives a partial command.
            if (flashBytes.Length != 17)
                throw new NotImplementedException("Flash byte array length is incorrect!");

            WriteByte(0x73);
            WriteArray(flashBytes, 4);
        }

        public void SetSoundLevel(int level)
        {
            // Only levels 0 to 3 are accepted; anything else returns silently without sending.
            if (level < 0 || level >= 4)
                return;
            // Stores the level as one byte at preset offset 7, then asks the device to reload it;
            // for example, level 2 becomes WriteToPresetAt(7, {2}).
            WriteToPresetAt(7, level);
            ReloadSoundLevel();
        }

        public void PreviewCrystalOffFadeIn()
        {
            WriteByte(0x90);
        }
        public void PreviewFadeIn()
        {
            WriteByte(0x71);
            WriteByte(0);
        }
        public void PreviewFadeOut()
        {
            WriteByte(0x71);
            WriteByte(1);
        }


        public void ReloadSoundLevel()
        {
            WriteByte(0x06);
        }
        public void ReloadHum()
        {
            WriteByte(0x07);
        }
        public void WriteToPresetAt(byte writeTo, int value)
        {
            // The cast keeps only the low byte, so 258 would be written as 2.
            WriteToPresetAt(writeTo, new byte[] { (byte)value });
        }
        public void WriteToSettingsAt(short writeTo, byte[] arr)
        {
            // Arrays over 32 bytes send nothing at all.
            if (arr.Length <= 32)
            {
                WriteByte(0x89);
                var admin = new byte[] { 0x07, 0x7C, 0x4E, 0x08 };
                WriteArray(admin, 4);
                // Sends the address as 2 bytes in the platform's byte order, then the length as
                // one byte, then the payload.
                WriteArray(BitConverter.GetBytes(writeTo), 4);
                var length = (byte)arr.Length;
                WriteByte(length);
                WriteArray(arr.ToArray(), 4);
            }
        }
        public void WriteToPresetAt(short writeTo, byte[] arr, bool bulk = false)
        {
            // Same framing as the settings write, but with its own command byte.
            if (arr.Length <= 32)
            {
                WriteByte(0x87);
                var admin = new byte[] { 0x07, 0x7C, 0x4E, 0x08 };
                WriteArray(admin, 4);
                WriteArray(BitConverter.GetBytes(writeTo), 4);
                var length = (byte)arr.Length;
                WriteByte(length);
                WriteArray(arr, 4);
            }
            else if (bulk && arr.Length > 32 && arr.Length <= 224 && arr.Length % 32 == 0)
            {
                for (short i = 0; i < arr.Length / 32; i++)
                    WriteToPresetAt((short)(writeTo + i * 32), arr.SubArray(i * 32, 32));
            }
        }
        public void Reset()
        {
            WriteByte(0x15);
            var admin = new byte[] { 0x01, 0x05, 0x2D, 0xBD };
            WriteArray(admin, 4);
        }
        public void WriteToFlashAt(uint writeTo, uint length, byte[] arr)
        {
            // A shorter payload is zero-padded up to length; a longer one makes CopyTo throw
            // before anything is sent.
            if (arr.Length != length)
            {
                var newArr = new byte[length];
                arr.CopyTo(newArr, 0);
                arr = newArr;
            }
            WriteByte(0x22);
            var admin = new byte[] { 0x09, 0x38, 0x5C, 0x04 };
            WriteArray(admin, 4);
            WriteArray(BitConverter.GetBytes(writeTo), 4);
            WriteArray(BitConverter.GetBytes(length), 4);
            // The payload goes out with 16 as the second argument, unlike every other write here.
            WriteArray(arr, 16);
        }
        public void WriteToEepromAt(short writeTo, byte b)
        {
            WriteByte(0x23);
            var admin = new byte[] { 0x0A, 0x11, 0x51, 0x04 };
            WriteArray(admin, 4);
            WriteArray(BitConverter.GetBytes(writeTo), 4);
            WriteByte(b);
        }
        public byte GetCurrentPresetNumber()
        {
            WriteByte(0x78);
            return GetByte();
        }
        public byte[] GetIdentificationSequence()
        {
            WriteByte(0x79);
            return GetArray(4);
        }
        public byte[] GetPresetContents(int length)
        {
            WriteByte(0x74);
            return GetArray((uint)length);
        }
        public byte[] GetPresetContentsAll(int length, int i)
        {
            // Preset i starts at i*length; for example, length 64 and i 2 reads bytes 128 to 191,
            // one request per byte.
            return ReadFromEepromAt(i * length, length);
        }
        public byte[] GetPresetContentsEepr(int length, byte i)
        {
            byte[] r = new byte[length];
            // Reads in 32-byte blocks numbered length/32*i+j; for example, length 64 and preset 3
            // fetch blocks 6 and 7. Any bytes beyond the last whole block stay zero.
            for (int j = 0; j < length / 32; j++)
            {
                WriteByte(0x24);
                WriteByte((byte)(length / 32 * i + j));
                GetArray(32).CopyTo(r, j * 32);
            }
            return r;
        }
        public byte[] GetGeneralSettings()
        {
            WriteByte(0x8A);
            return GetArray(32);
        }
        public void SwitchPresetTo(int number)
        {
            // Only preset numbers 0 to 5 are sent.
            if (number < 0 || number >= 6)
                return;
            WriteByte(0x88);
            WriteByte(0x77);
            WriteByte((byte)number);
        }
        public void SetOffMode(int mode)
        {
            WriteByte(0x8E);
            WriteByte((byte)mode);
        }

        public byte[] GetStatistics()
        {
            WriteByte(0x8C);
            return GetArray(38);
        }
        public byte[] ReadFromFlashAt(uint address, uint length)
        {
            // Lengths must be multiples of 32; each block sends a 4-byte address and a 4-byte
            // count of 32.
            if (length % 32 != 0)
                throw new NotImplementedException();
            var rs = new byte[length];
            for (uint u = 0; u < length / 32; u++)
            {
                WriteByte(0x75);
                WriteWord(address + u * 32);
                WriteWord(32);
                var block = GetArray(32);
                Array.Copy(block, 0, rs, u * 32, 32);
            }
            return rs;
        }
        public byte ReadByteFromEepromAt(short address)
        {
            WriteByte(0x1C);
            WriteShort(address);
            return GetByte();
        }
        public byte[] ReadFromEepromAt(int address, int length)
        {
            var rs = new byte[length];
            // Issues one request per byte through ReadByteFromEepromAt.
            for (short s = 0; s < length; s++)
            {
                rs[s] = ReadByteFromEepromAt((short)(address + s));
            }
            return rs;
        }
        public void PlaySound(Sound s, byte b, byte f = 0)
        {
            WriteByte(0x72);
            var arr = new byte[11];
            // The first 9 bytes of the sound's table are followed by b and f, and the 11 bytes are
            // sent in a single write.
            s.ToTableArray().SubArray(0, 9).CopyTo(arr, 0);
            arr[9] = b;
            arr[10] = f;
            WriteArray(arr, 4);
        }
        private void WriteByte(byte b)
        {
            WriteArray(new byte[] { b }, 4);
        }
        private void WriteShort(short b)
        {
            WriteArray(BitConverter.GetBytes(b), 4);
        }
        private void WriteWord(uint b)
        {
            WriteArray(BitConverter.GetBytes(b), 4);
        }
        private byte GetByte()
        {
            return GetArray(1)[0];
        }

        public async Task<bool> LoadData(Action<string> ReportProgress = null, int maxAttemptCount = 3)
        {
            // Progress captures the synchronization context at construction, so reports run there
            // rather than on the worker thread.
            var progress = ReportProgress == null ? new Progress<string>() : new Progress<string>(ReportProgress);
            var result = false;
            // Switched off for the whole load and switched back on only after the retry loop ends.
            SetDisconnectCallback(false);

            for (var i = 0; i < maxAttemptCount; i++)
            {
                result = await Task.Run(() =>
                {
                    // Each attempt waits 500 ms on a thread-pool thread before loading.
                    Task.Delay(500).Wait();
                    return Saber.LoadSaberData(progress);
                });
                if (result)
                    break;
                //Wait a while before trying again if not successful
                await Task.Delay(500);
                // After a failure, a lost connection is retried once with Connect; if that fails,
                // the loop stops and false is returned.
                if (!IsConnected)
                    if (!Connect())
                        break;
            }
            SetDisconnectCallback(true);
            return result;
        }
    }
}
