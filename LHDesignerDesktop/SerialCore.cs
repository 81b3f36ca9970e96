/*
 * Manages one shared static SerialPort at 115200 baud. On Windows, Connect walks the registry's
 * USB entries and opens the first present port whose device id contains a fixed VID/PID pair; on
 * other systems it opens a fixed device path. WriteArray and GetArray discard buffered bytes and
 * then transfer data. Any I/O failure goes to OnTimeOut, which clears IsConnected, closes the port
 * and raises OnDisconnect. OnConnect and OnDisconnect fire only while disconnectCallbackEnabled is
 * true.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;

namespace LHDesignerDesktop;

public static class SerialCore
{
    public static event Action OnConnect;
    public static event Action OnDisconnect;

    /// <summary>
    /// Gates both events, but IsConnected is still updated while it is false.
    /// </summary>
    static bool disconnectCallbackEnabled = true;

    /// <summary>
    /// Null until the first Connect, and replaced on each successful connection attempt.
    /// </summary>
    static SerialPort Serial;

    private class UsbSerialPort
    {
        public readonly string PortName;
        public readonly string DeviceId;
        public readonly string FriendlyName;

        private UsbSerialPort(string portName, string deviceId, string friendlyName)
        {
            PortName = portName;
            DeviceId = deviceId;
            FriendlyName = friendlyName;
        }

        /// <summary>
        /// Each subkey is disposed when the loop advances, so a caller may use it only within its
        /// own iteration.
        /// </summary>
        private static IEnumerable<RegistryKey> GetSubKeys(RegistryKey key)
        {
            string[] names = key.GetSubKeyNames();

            foreach (string name in names)
                using (RegistryKey subKey = key.OpenSubKey(name))
                    yield return subKey;
        }

        /// <summary>
        /// Returns the last path segment, so "...\USB\VID_x&amp;PID_y" yields "VID_x&amp;PID_y". A
        /// name with no backslash comes back whole.
        /// </summary>
        private static string GetName(RegistryKey key)
        {
            string cls = key.Name;
            int i = cls.LastIndexOf('\\');

            return i != -1 ? cls.Substring(i + 1) : cls;
        }

        public static IEnumerable<UsbSerialPort> GetPorts()
        {
            string[] existingPorts = SerialPort.GetPortNames();

            using (RegistryKey enumUsbKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\USB"))
            {
                // Nothing in Connect catches this, so the exception reaches Connect's caller.
                if (enumUsbKey == null)
                    throw new ArgumentNullException("USB", "No enumerable USB devices found in registry");

                foreach (RegistryKey devBaseKey in GetSubKeys(enumUsbKey))
                    foreach (RegistryKey devKey in GetSubKeys(devBaseKey))
                    {
                        // Falls back to DeviceDesc, and the name may still be null.
                        string friendlyName = (string)devKey.GetValue("FriendlyName") ?? (string)devKey.GetValue("DeviceDesc");

                        using (RegistryKey devParamsKey = devKey.OpenSubKey("Device Parameters"))
                        {
                            string portName = (string)devParamsKey?.GetValue("PortName");

                            // The port list is taken once at the start, which skips registry
                            // entries for devices that are no longer present.
                            if (!String.IsNullOrEmpty(portName) && existingPorts.Contains(portName))
                                yield return new UsbSerialPort(portName, GetName(devBaseKey) + "\\" + GetName(devKey), friendlyName);
                        }
                    }
            }
        }
    }

    /// <summary>
    /// Does nothing when not connected. For example, 10 bytes with chunkSize 4 are written as
    /// chunks at offsets 0 and 4, then a 2-byte tail at offset 8.
    /// </summary>
    public static void WriteArray(byte[] array, int chunkSize = 4)
    {
        if (IsConnected)
        {
            FlushAll();
            int fullChunkCount = array.Length / chunkSize;
            int tailLength = array.Length - (chunkSize * fullChunkCount);
            try
            {
                for (int i = 0; i < fullChunkCount; i++)
                {
                    Serial.Write(array, i * chunkSize, chunkSize);
                }

                if (tailLength > 0)
                {
                    Serial.Write(array, chunkSize * fullChunkCount, tailLength);
                }
            }
            catch
            {
                // Any write failure is treated as a lost connection.
                OnTimeOut();
            }
        }
    }

    /// <summary>
    /// Always returns amount bytes, all zero when not connected.
    /// </summary>
    public static Byte[] GetArray(int amount)
    {
        Byte[] array = new byte[amount];

        if (IsConnected)
        {
            FlushAll();
            for (int i = 0; i < array.Length; i++)
            {
                try
                {
                    // Each read waits at most the 500 ms ReadTimeout set in Connect before it
                    // throws.
                    array[i] = (byte)Serial.ReadByte();
                }
                catch (Exception)
                {
                    OnTimeOut();
                    // Returns a partly filled array: if amount is 8 and the read at index 3 fails,
                    // bytes 0–2 hold data and bytes 3–7 stay zero.
                    return array;
                }
            }
        }

        return array;
    }

    public static void SetDisconnectCallback(bool set)
    {
        disconnectCallbackEnabled = set;
    }

    public static bool GetIsConnected()
    {
        return IsConnected;
    }

    /// <summary>
    /// The null and open checks let this run before the first connection and after the port has
    /// closed.
    /// </summary>
    private static void FlushAll()
    {
        if (Serial != null && Serial.IsOpen)
        {
            Serial.DiscardInBuffer();
            Serial.DiscardOutBuffer();
        }
    }

    private static void OnTimeOut()
    {
        IsConnected = false;

        FlushAll();

        // Errors from Close are swallowed so that the disconnect event is still raised.
        try { Serial?.Close(); } catch { }

        if (disconnectCallbackEnabled)
            OnDisconnect?.Invoke();
    }

    public static bool Connect()
    {
        // Returning early keeps an already open port from being replaced.
        if (IsConnected)
            return true;

        // Off Windows there is no registry to search, so the port path is fixed and DTR is left
        // unset.
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            Serial = new SerialPort("/dev/cu.usbmodem14101", 115200);

            try
            {
                if (Serial.IsOpen)
                    Serial.Close();
            }
            catch (System.IO.IOException)
            {
                return false;
            }

            try
            {
                Serial.Open();
                // This timeout bounds every ReadByte in GetArray.
                Serial.ReadTimeout = 500;
                IsConnected = true;
                FlushAll();

                if (disconnectCallbackEnabled)
                    OnConnect?.Invoke();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        else
        {
            // ToList forces the whole registry walk here, and its exceptions are not caught.
            var foundPorts = UsbSerialPort.GetPorts().ToList();

            if (foundPorts.Count > 0 && !IsConnected)
            {
                // Any earlier port object is disposed before a new one is created.
                Serial?.Dispose();
                foreach (var port in foundPorts)
                {
                    // Check if the port has the device's VID/PID
                    if (port.DeviceId.Contains("VID_03EB&PID_2310"))
                    {
                        // Check if the port is in the list of available ports
                        if (!SerialPort.GetPortNames().Contains(port.PortName))
                        {
                            // A matching device whose port has disappeared since the scan ends the
                            // search with false, without trying later matches.
                            return false;
                        }

                        // The first matching device wins.
                        Serial = new SerialPort(port.PortName, 115200);
                        try
                        {
                            if (Serial.IsOpen)
                                Serial.Close();
                        }
                        catch (System.IO.IOException)
                        {
                            return false;
                        }

                        try
                        {
                            Serial.Open();
                            Serial.ReadTimeout = 500;
                            // DTR is enabled only on the Windows path.
                            Serial.DtrEnable = true;
                            IsConnected = true;
                            FlushAll();

                            if (disconnectCallbackEnabled)
                                OnConnect?.Invoke();
                            return true;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                }
                return false; // No matching device found
            }
            else
            {
                return false; // No matching device found
            }
        }

    }

    /// <summary>
    /// Set by Connect and OnTimeOut and read by the transfer methods. As a public field, other code
    /// can also write it.
    /// </summary>
    public static bool IsConnected;

}
