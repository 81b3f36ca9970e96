/*
 * Sizes a templated bar in proportion to one value among a set. The width it may use is its own
 * laid-out width times MaxWidthPercentage, and the bar gets the share of that width that
 * AbsoluteValue makes of the largest entry in AllValues. The result goes into BarWidthProperty,
 * which the template can bind to. The width is first set on Loaded and then recomputed whenever
 * AbsoluteValue, AllValues or Bounds changes.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Interactivity;
using System;
using System.Collections.ObjectModel;

namespace QuaraLin
{
    public class GraphBarHorizontal : TemplatedControl
    {
        static GraphBarHorizontal()
        {
            // One shared handler covers every input of the width; Bounds is included so resizing
            // the control recomputes the bar.
            AbsoluteValueProperty.Changed.AddClassHandler<GraphBarHorizontal>(ValueChanged);
            AllValuesProperty.Changed.AddClassHandler<GraphBarHorizontal>(ValueChanged);
            BoundsProperty.Changed.AddClassHandler<GraphBarHorizontal>(ValueChanged);
        }

        private static void ValueChanged(GraphBarHorizontal bar, AvaloniaPropertyChangedEventArgs e)
        {
            // Changes that arrive before loading, such as initial bindings, are skipped, and the
            // Loaded handler does the first calculation instead.
            if (bar.IsLoaded)
            {
                bar.SetBarWidth();
            }
        }

        /// <summary>
        /// With the default 0.8, the bar for the largest value fills 80% of the control's width.
        /// </summary>
        public static readonly StyledProperty<double> MaxWidthPercentageProperty =
            AvaloniaProperty.Register<GraphBarHorizontal, double>(nameof(MaxWidthPercentage), 0.8);

        public double MaxWidthPercentage
        {
            get { return GetValue(MaxWidthPercentageProperty); }
            set { SetValue(MaxWidthPercentageProperty, value); }
        }

        public static readonly StyledProperty<bool> IsTextVisibleProperty =
            AvaloniaProperty.Register<GraphBarHorizontal, bool>(nameof(IsTextVisible), true);

        public bool IsTextVisible
        {
            set
            {
                SetValue(IsTextVisibleProperty, value);
            }
        }

        public static readonly StyledProperty<Int32> AbsoluteValueProperty =
           AvaloniaProperty.Register<GraphBarHorizontal, Int32>(nameof(AbsoluteValue), 0);

        public Int32 AbsoluteValue
        {
            get { return GetValue(AbsoluteValueProperty); }
        }

        public static readonly StyledProperty<double> BarWidthProperty =
           AvaloniaProperty.Register<GraphBarHorizontal, double>(nameof(BarWidth), 0);

        /// <summary>
        /// Setter only: the value reaches the template through BarWidthProperty.
        /// </summary>
        private double BarWidth
        {
            set
            {
                SetValue(BarWidthProperty, value);
            }
        }

        /// <summary>
        /// Registered with no default, so AllValues is null until set. Only assigning a different
        /// collection raises a change; adding or removing items in the same collection does not
        /// trigger a recompute.
        /// </summary>
        public static readonly StyledProperty<ObservableCollection<int>> AllValuesProperty = AvaloniaProperty.Register<GraphBarHorizontal, ObservableCollection<int>>(nameof(AllValues));

        public ObservableCollection<int> AllValues
        {
            get
            {
                return GetValue(AllValuesProperty);
            }
        }

        public GraphBarHorizontal()
        {
            Loaded += GraphBarHorizontal_Loaded;
        }

        private void GraphBarHorizontal_Loaded(object? sender, RoutedEventArgs e)
        {
            SetBarWidth();
        }

        private void SetBarWidth()
        {
            var parentWidth = (Bounds.Width) * MaxWidthPercentage;
            // Example: Bounds.Width 200 and MaxWidthPercentage 0.8 give 160; AbsoluteValue 30 with
            // a highest value of 60 gives 0.5, so BarWidth is 80.
            var parentWidthPercent = ((double)AbsoluteValue / (double)HighestValue());
            BarWidth = parentWidthPercent * parentWidth;

        }

        /// <summary>
        /// Scans for the maximum starting from 0, so negative entries never win. A null, empty or
        /// all-non-positive collection yields 0.
        /// </summary>
        private int HighestValue()
        {
            if (AllValues == null)
            {
                return 0;
            }
            int value = 0;
            foreach ( int i in AllValues)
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
