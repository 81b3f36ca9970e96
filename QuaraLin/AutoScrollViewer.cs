using System;
using Avalonia.Controls;
using QuaraLin;

namespace QuaraLin
{
    public class AutoScrollViewer : ScrollViewer
    {
        /// <summary>
        /// Holds only the most recently constructed viewer; earlier instances are never scrolled by
        /// AutoScroll.
        /// </summary>
        static AutoScrollViewer lastViewer;
        /// <summary>
        /// Reuses the stock ScrollViewer styles and template instead of needing its own.
        /// </summary>
        protected override Type StyleKeyOverride => typeof(ScrollViewer);

        public AutoScrollViewer()
        {
            lastViewer = this;
        }

        /// <summary>
        /// Does nothing until at least one viewer has been constructed.
        /// </summary>
        public static void AutoScroll()
        {
            // A row just added is laid out first, so the end is the new one.
            lastViewer?.UpdateLayout();
            lastViewer?.ScrollToEnd();
        }
    }
}
