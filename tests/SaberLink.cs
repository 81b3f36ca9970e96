/*
 * Routes the backend's Saber.Interaction delegates to SerialCore and subscribes Saber to
 * SerialCore's connect and disconnect events. The wired flag turns every later call into a no-op,
 * so the events get one handler each for the process's lifetime.
 */
using LHDesignerDesktop;
using RalvoTia.Backend;

namespace RalvoTia.Tests
{
    /// <summary>
    /// Joins the backend to the serial link as Program.Main does.
    /// </summary>
    public static class SaberLink
    {
        static bool wired;

        public static void Wire()
        {
            if (wired) return;
            wired = true;
            Saber.Interaction.Connect = () => SerialCore.Connect();
            Saber.Interaction.WriteArray = (array, offset) => SerialCore.WriteArray(array, offset);
            // SerialCore takes an int count, so the requested amount is cast.
            Saber.Interaction.GetArray = (amount) => SerialCore.GetArray((int)amount);
            Saber.Interaction.SetDisconnectCallback = (set) => SerialCore.SetDisconnectCallback(set);
            Saber.Interaction.GetConnectionStatus = () => SerialCore.GetIsConnected();
            SerialCore.OnConnect += Saber.OnConnected;
            SerialCore.OnDisconnect += Saber.OnDisconnected;
        }
    }
}
