/*
 * Static hub that views call when they finish loading. PageLoaded raises Loaded and WindowLoaded
 * raises OnViewLoaded. If the shared Stopwatch is set, each first stops it and traces the elapsed
 * milliseconds. The public static flags hold app-wide state that any caller can read or set.
 */
using System;
using System.Diagnostics;

namespace QuaraLin
{
    public static class PageLoadedInformer
    {
        public static bool AutoStart = false;

        private static Stopwatch Counter;

        public static event Action Loaded;

        public static event Action OnViewLoaded;

        public static event Action BackButtonPressed;

        public static bool IsMobile = false;

        public static bool isInMainMenu = true;

        public static void PageLoaded()
        {
            if (Counter != null)
            {
                // Stopping before reading fixes the logged time. Because both methods share this
                // one Stopwatch, a later call reports the same total unless it was restarted.
                Counter.Stop();
                Trace.WriteLine("View loaded in: " + Counter.ElapsedMilliseconds + "ms");
            }

            // The null-conditional Invoke skips raising the event when nothing is subscribed.
            Loaded?.Invoke();
        }

        public static void WindowLoaded()
        {
            if (Counter != null)
            {
                 Counter.Stop();
                 Trace.WriteLine("Window loaded in: " + Counter.ElapsedMilliseconds + "ms");
            }
            OnViewLoaded?.Invoke();
        }
    }
}
