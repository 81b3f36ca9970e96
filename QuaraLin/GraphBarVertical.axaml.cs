/*
 * Vertical counterpart of the horizontal graph bar. The bar height is the control's laid-out
 * height times MaxHeightPercentage, scaled by how AbsoluteValue compares with the largest entry in
 * AllValues. The result goes into BarHeightProperty for the template to bind. It is computed on
 * Loaded, then again on changes to AbsoluteValue, AllValues or Bounds once the control is loaded.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using System.Collections.ObjectModel;

namespace QuaraLin
{
    public class GraphBarVertical : TemplatedControl
    {
        static GraphBarVertical()
        {
            // Bounds is watched alongside the two data properties, so a resize also recomputes the
            // height.
            AbsoluteValueProperty.Changed.AddClassHandler<GraphBarVertical>(ValueChanged);
            AllValuesProperty.Changed.AddClassHandler<GraphBarVertical>(ValueChanged);
            BoundsProperty.Changed.AddClassHandler<GraphBarVertical>(ValueChanged);
        }

        private static void ValueChanged(GraphBarVertical bar, AvaloniaPropertyChangedEventArgs e)
        {
            // Before Loaded, changes are ignored; the Loaded handler performs the first
            // calculation.
            if (bar.IsLoaded)
            {
                bar.setBarHeight();
            }
        }

 

        public static readonly StyledProperty<int> AbsoluteValueProperty =
           AvaloniaProperty.Register<GraphBarVertical, int>(nameof(AbsoluteValue), 0);

        public int AbsoluteValue
        {
            get { return GetValue(AbsoluteValueProperty); }
        }

        /// <summary>
        /// No default, so this stays null until a collection is assigned. Only replacing the
        /// collection, not editing its items, triggers ValueChanged.
        /// </summary>
        public static readonly StyledProperty<ObservableCollection<int>> AllValuesProperty = AvaloniaProperty.Register<GraphBarVertical, ObservableCollection<int>>(nameof(AllValues));

        public ObservableCollection<int> AllValues
        {
            get
            {
                return GetValue(AllValuesProperty);
            }
        }

        /// <summary>
        /// Fraction of the control's height the largest bar may fill; the default of 1 lets it fill
        /// the full height.
        /// </summary>
        public static readonly StyledProperty<double> MaxHeightPercentageProperty =
            AvaloniaProperty.Register<GraphBarVertical, double>(nameof(MaxHeightPercentage), 1);

        public double MaxHeightPercentage
        {
            get { return GetValue(MaxHeightPercentageProperty); }
        }

        public static readonly StyledProperty<double> BarHeightProperty =
           AvaloniaProperty.Register<GraphBarVertical, double>(nameof(BarHeight), 0);

        /// <summary>
        /// Write-only from code; the template reads the result through BarHeightProperty.
        /// </summary>
        private double BarHeight
        {
            set
            {
                SetValue(BarHeightProperty, value);
            }
        }

        public GraphBarVertical()
        {
            Loaded += GraphBarVertical_Loaded;
        }

        private void GraphBarVertical_Loaded(object? sender, RoutedEventArgs e)
        {
            setBarHeight();
        }

        private void setBarHeight()
        {
            var parentHeight = (Bounds.Height) * MaxHeightPercentage;
            // Example: Bounds.Height 100 and the default MaxHeightPercentage 1 give 100;
            // AbsoluteValue 25 with AllValues {10, 25, 50} gives 25/50 = 0.5, so BarHeight is 50.
            var parentHeightPercent = ((double)AbsoluteValue / (double)HighestValue());
            BarHeight = parentHeightPercent * parentHeight;

        }

        /// <summary>
        /// Returns the largest entry, starting the scan at 0; null or empty input yields 0.
        /// </summary>
        private int HighestValue()
        {
            if (AllValues == null)
            {
                return 0;
            }
            int value = 0;
            foreach (int i in AllValues)
            {
                if (i > value)
                {
                    value = i;
                }
            }

            return value;
        }

    }
}
