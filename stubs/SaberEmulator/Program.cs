// Stand-in for the saber itself: listens on a Unix socket in place of the USB serial port and
// answers the protocol of saber-protocol.md from its own memory (EEPROM, flash, statistics),
// kept in one file that is written through on every write command.
//
// Memory file layout: [0..1023] EEPROM, [1024..1061] statistics (0x8C reply),
// [1062] current preset, [1063..] flash from address 0, stored up to the highest written byte.
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace SaberEmulator;

static class Program
{
    const int EepromSize = 1024, StatsSize = 38, FlashSize = 16 << 20, General = 960;
    const int StatsAt = EepromSize, CurAt = StatsAt + StatsSize, FlashAt = CurAt + 1;
    static readonly byte[] KeyP = { 0x07, 0x7C, 0x4E, 0x08 }, KeyF = { 0x09, 0x38, 0x5C, 0x04 },
        KeyE = { 0x0A, 0x11, 0x51, 0x04 }, KeyR = { 0x01, 0x05, 0x2D, 0xBD };

    static readonly byte[] eeprom = new byte[EepromSize], stats = new byte[StatsSize], flash = new byte[FlashSize];
    static readonly byte[] info = new byte[6];
    static byte cur;
    static byte[] id;
    static int presetSize;
    static string version = "3.0", memPath, sockPath = "/dev/cu.usbmodem14101";
    static Stream link;
    static readonly object fileLock = new();
    static PosixSignalRegistration sigTerm, sigInt;

    static int Main(string[] args)
    {
        info[0] = 250; info[2] = 60;
        for (int i = 0; i < args.Length; i += 2)
        {
            string v = i + 1 < args.Length ? args[i + 1] : null;
            bool ok = v != null;
            switch (args[i])
            {
                case "--version": version = v; break;
                case "--memory": memPath = v; break;
                case "--socket": sockPath = v; break;
                case "--battery": ok = byte.TryParse(v, out info[0]); break;
                case "--vcc": ok = byte.TryParse(v, out info[2]); break;
                default: ok = false; break;
            }
            if (!ok) return Usage();
        }
        (id, presetSize) = version switch
        {
            "2.1" => (new byte[] { 12, 88, 67, 245 }, 160),
            "3.0" => (new byte[] { 54, 62, 89, 2 }, 160),
            "3.0C" => (new byte[] { 44, 74, 174, 212 }, 224),
            "2.0" => (new byte[] { 23, 56, 234, 138 }, 160),
            _ => (null, 0)
        };
        if (id == null || memPath == null) return Usage();

        Load();
        if (File.Exists(sockPath)) File.Delete(sockPath);
        using var listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
        listener.Bind(new UnixDomainSocketEndPoint(sockPath));
        listener.Listen(1);
        sigTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, Stop);
        sigInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, Stop);
        Log($"saber {version} listening on {sockPath}, memory {memPath}");

        while (true)
        {
            using var client = listener.Accept();
            using var stream = new NetworkStream(client);
            link = stream;
            Log("connected");
            try { while (Command(Read1())) { } }
            catch (Exception e) when (e is IOException or SocketException) { }
            Log("disconnected");
        }
    }

    static int Usage()
    {
        Console.Error.WriteLine("usage: SaberEmulator --memory FILE [--version 2.1|3.0|3.0C|2.0] [--socket PATH] [--battery N] [--vcc N]");
        return 2;
    }

    static void Stop(PosixSignalContext c)
    {
        c.Cancel = true;
        lock (fileLock)
        {
            try { File.Delete(sockPath); } catch { }
            Log("stopped");
            Environment.Exit(0);
        }
    }

    static void Log(string s)
    {
        Console.Out.WriteLine(s);
        Console.Out.Flush();
    }

    // ---- memory file ----

    static void Load()
    {
        if (!File.Exists(memPath))
        {
            SaveHeader();
            return;
        }
        byte[] f = File.ReadAllBytes(memPath);
        Array.Copy(f, 0, eeprom, 0, Math.Min(f.Length, EepromSize));
        if (f.Length > StatsAt) Array.Copy(f, StatsAt, stats, 0, Math.Min(f.Length - StatsAt, StatsSize));
        if (f.Length > CurAt) cur = f[CurAt];
        if (f.Length > FlashAt) Array.Copy(f, FlashAt, flash, 0, Math.Min(f.Length - FlashAt, FlashSize));
    }

    static void Save(long at, byte[] src, int from, int count)
    {
        lock (fileLock)
        {
            using var fs = new FileStream(memPath, FileMode.OpenOrCreate, FileAccess.Write);
            fs.Seek(at, SeekOrigin.Begin);
            fs.Write(src, from, count);
        }
    }

    static void SaveHeader()
    {
        byte[] h = new byte[FlashAt];
        eeprom.CopyTo(h, 0);
        stats.CopyTo(h, StatsAt);
        h[CurAt] = cur;
        Save(0, h, 0, h.Length);
    }

    // ---- link ----

    static byte[] Read(int n)
    {
        byte[] b = new byte[n];
        link.ReadExactly(b);
        return b;
    }

    static byte Read1() => Read(1)[0];
    static int I16() => BitConverter.ToInt16(Read(2));
    static uint U32() => BitConverter.ToUInt32(Read(4));
    static void Reply(params byte[] b) => link.Write(b);

    static bool KeyOk(byte[] got, byte[] want, string what)
    {
        if (got.AsSpan().SequenceEqual(want)) return true;
        Log($"{what}: wrong key {Convert.ToHexString(got)}, ignored");
        return false;
    }

    static byte E(int a) => a >= 0 && a < EepromSize ? eeprom[a] : (byte)0;

    static byte[] EepromSlice(int a, int n)
    {
        byte[] r = new byte[n];
        for (int i = 0; i < n; i++) r[i] = E(a + i);
        return r;
    }

    static string Rgbw(byte[] d, int o) => $"{d[o + 3]},{d[o + 2]},{d[o + 1]},{d[o]}";

    // ---- commands; returns false when the connection is to be dropped ----

    static bool Command(byte c)
    {
        int ps = presetSize, presets = ps == 160 ? 6 : 4;
        switch (c)
        {
            case 0x06: Log($"reload sound level (volume {E(cur * ps + 7)})"); break;
            case 0x07: Log($"reload hum (hum {E(cur * ps + 4)})"); break;
            case 0x15:
                if (!KeyOk(Read(4), KeyR, "reset")) break;
                Log("reset");
                return false;
            case 0x1C:
            {
                int a = I16();
                Reply(E(a));
                Log($"read eeprom {a} = {E(a)}" + (a is < 0 or >= EepromSize ? " (out of range)" : ""));
                break;
            }
            case 0x22: WriteFlash(); break;
            case 0x23:
            {
                byte[] k = Read(4);
                int a = I16();
                byte v = Read1();
                if (!KeyOk(k, KeyE, "write eeprom")) break;
                if (a is < 0 or >= EepromSize) { Log($"write eeprom {a}: out of range, ignored"); break; }
                eeprom[a] = v;
                Save(a, eeprom, a, 1);
                Log($"write eeprom {a} = {v}");
                break;
            }
            case 0x24:
            {
                int b = Read1();
                Reply(EepromSlice(b * 32, 32));
                Log($"read eeprom block {b}");
                break;
            }
            case 0x71:
            {
                byte m = Read1();
                Log(m == 0 ? "preview fade in" : m == 1 ? "preview fade out" : $"preview fade {m}");
                break;
            }
            case 0x72:
            {
                byte[] d = Read(11);
                Log($"play sound at 0x{BitConverter.ToUInt32(d, 0):X}, {BitConverter.ToUInt16(d, 4)} buffers, " +
                    $"volume {d[6]}, fade in {d[7]}, fade out {d[8]} ({d[9]}, {d[10]})");
                break;
            }
            case 0x73:
            {
                byte[] d = Read(17);
                Log($"preview flash, timing {d[0]}, colours (R,G,B,W) {Rgbw(d, 5)} / {Rgbw(d, 9)} / {Rgbw(d, 13)}");
                break;
            }
            case 0x74:
                Reply(EepromSlice(cur * ps, ps));
                Log($"read preset {cur} ({ps} bytes)");
                break;
            case 0x75:
            {
                uint a = U32(), n = U32();
                byte[] r = new byte[32];
                for (int i = 0; i < 32; i++) if (a + i < FlashSize) r[i] = flash[a + i];
                Reply(r);
                Log($"read flash 0x{a:X}, 32 bytes" + (n != 32 ? $" (asked for {n})" : ""));
                break;
            }
            case 0x78: Reply(cur); Log($"read current preset ({cur})"); break;
            case 0x79: Reply(id); Log($"read identification ({version})"); break;
            case 0x87: WriteBlock(KeyP, "preset", ps, cur * ps); break;
            case 0x88:
            {
                byte m = Read1(), p = Read1();
                if (m != 0x77) { Log($"switch preset: wrong marker 0x{m:X2}, ignored"); break; }
                if (p >= presets) { Log($"switch to preset {p}: no such preset, ignored"); break; }
                cur = p;
                Save(CurAt, new[] { cur }, 0, 1);
                Log($"switch to preset {p}");
                break;
            }
            case 0x89: WriteBlock(KeyP, "general settings", 32, General); break;
            case 0x8A: Reply(EepromSlice(General, 32)); Log("read general settings"); break;
            case 0x8C: Reply(stats); Log("read statistics"); break;
            case 0x8D: Reply(info); Log($"read info (battery {info[0]}, Vcc {info[2]})"); break;
            case 0x8E:
            {
                byte m = Read1();
                Log(m == 0 ? "off mode off" : m == 1 ? "off mode on" : $"off mode {m}");
                break;
            }
            case 0x8F: Reply(0); Log("read voltage status (0)"); break;
            case 0x90: Log("preview crystal off fade in"); break;
            default: Log($"unknown command 0x{c:X2}, ignored"); break;
        }
        return true;
    }

    // 0x87 (current preset image) and 0x89 (general settings): KEY_P, off i16, len u8, data.
    static void WriteBlock(byte[] key, string what, int size, int baseAddr)
    {
        byte[] k = Read(4);
        int off = I16(), len = Read1();
        byte[] d = Read(len);
        if (!KeyOk(k, key, "write " + what)) return;
        int lost = 0;
        for (int i = 0; i < len; i++)
        {
            int o = off + i, a = baseAddr + o;
            if (o >= 0 && o < size && a < EepromSize) eeprom[a] = d[i];
            else lost++;
        }
        if (lost < len) SaveHeader();
        string name = what == "preset" ? $"preset {cur}" : what;
        Log($"write {name} offset {off}, {len} bytes" + (lost > 0 ? $" ({lost} bytes beyond the block ignored)" : ""));
    }

    // 0x22: KEY_F, addr u32, len u32, len data bytes.
    static void WriteFlash()
    {
        byte[] k = Read(4);
        uint addr = U32(), len = U32();
        bool ok = KeyOk(k, KeyF, "write flash");
        byte[] buf = new byte[4096];
        long stored = 0;
        for (long done = 0; done < len; )
        {
            int n = (int)Math.Min(buf.Length, len - done);
            link.ReadExactly(buf, 0, n);
            long at = addr + done;
            int m = (int)Math.Clamp(FlashSize - at, 0, n);
            if (ok && m > 0)
            {
                Array.Copy(buf, 0, flash, at, m);
                stored += m;
            }
            done += n;
        }
        if (!ok) return;
        if (stored > 0) Save(FlashAt + addr, flash, (int)addr, (int)stored);
        Log($"write flash 0x{addr:X}, {len} bytes" + (addr + len > 2 << 20 ? " (past 2 MiB)" : "") +
            (stored < len ? $" ({len - stored} bytes beyond 16 MiB ignored)" : ""));
    }
}
