/*
 * Connects the Saber backend to the serial layer, wires connection events to backend handlers and
 * sounds, and sets up presets before starting the Avalonia desktop app. Every Saber.Interaction
 * hook simply forwards to a SerialCore method, so the backend reaches the device only through
 * these lambdas. All hooks and subscriptions are in place before StartWithClassicDesktopLifetime,
 * which blocks until the app closes.
 */
using System;
using System.IO;
using System.Media;
using Avalonia;
using RalvoTia.Backend;
using static RalvoTia.Backend.Saber;
using static LHDesignerDesktop.SerialCore;

namespace LHDesignerDesktop;

internal class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        Saber.Interaction.Connect = () =>
        {
            return SerialCore.Connect();
        };

        Saber.Interaction.WriteArray = (array, chunkSize) =>
        {
            SerialCore.WriteArray(array, chunkSize);
        };

        Saber.Interaction.GetArray = (amount) =>
        {
            // The requested amount is cast to int before it reaches GetArray.
            return SerialCore.GetArray((int)amount);
        };

        Saber.Interaction.SetDisconnectCallback = (set) =>
        {
            SerialCore.SetDisconnectCallback(set);
        };

        Saber.Interaction.GetConnectionStatus = () =>
        {
            return SerialCore.GetIsConnected();
        };


        SerialCore.OnConnect += Saber.OnConnected;
        SerialCore.OnDisconnect += Saber.OnDisconnected;
        // Handlers run in subscription order, so Saber.OnDisconnected runs before the disconnect
        // sound plays.
        SerialCore.OnDisconnect += SerialCore_OnDisconnect;

        Saber.OnDataLoaded += Saber_OnDataLoaded;

        PresetManager.OnOpenFolderPressed += OpenFolderPressed;

        // Presets live in a DrateLix/Presets folder under the user profile, and the path keeps a
        // trailing separator.
        PresetManager.Initialise(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "DrateLix", "Presets" + Path.DirectorySeparatorChar), false, true);

        BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
    }

    private static void OpenFolderPressed()
    {
        // explorer.exe is a Windows program, so this button opens the preset folder only on
        // Windows.
        System.Diagnostics.Process.Start("explorer.exe", PresetManager.PresetFolderPath);
    }

    private static void SerialCore_OnDisconnect()
    {
        using (var player = new SoundPlayer(Properties.Resources.disconnected_sfx))
        {
            player.Play();
        }
    }

    private static void Saber_OnDataLoaded()
    {
        using (var player = new SoundPlayer(Properties.Resources.connected_sfx))
        {
            player.Play();
        }
    }

    // Avalonia configuration, don't remove; also used by visual designer.
    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<QuaraLin.App>()
            .UsePlatformDetect()
            .LogToTrace();
}
