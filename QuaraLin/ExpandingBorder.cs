/*
 * A Border whose Height animates over 0.15 seconds between a collapsed and an expanded height.
 * Changing IsExpanded, CollapsedHeight or TargetHeight re-applies the current state through
 * Collapse or UnCollapse. The expanded height is TargetHeight when positive. Otherwise it is the
 * height last given by arrange. With a negative TargetHeight, arrange also keeps an expanded
 * border tracking its arranged height.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Animation;
using Avalonia.Layout;

namespace QuaraLin
{
    public class ExpandingBorder : Border
    {
        /// <summary>
        /// All three properties bind two-way by default. IsExpanded has only a getter here, so it
        /// changes through a binding or SetValue.
        /// </summary>
        public static readonly StyledProperty<bool> IsExpandedProperty = AvaloniaProperty.Register<ExpandingBorder, bool>("IsExpanded", false, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<double> TargetHeightProperty = AvaloniaProperty.Register<ExpandingBorder, double>("TargetHeight", 0, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<double> CollapsedHeightProperty = AvaloniaProperty.Register<ExpandingBorder, double>("CollapsedHeight", 0, false, Avalonia.Data.BindingMode.TwoWay);

        DoubleTransition heightTransition;

        public bool IsExpanded => GetValue(IsExpandedProperty);
        public double TargetHeight
        {
            get => GetValue(TargetHeightProperty);
            set => SetValue(TargetHeightProperty, value);
        }
        public double CollapsedHeight
        {
            get => GetValue(CollapsedHeightProperty);
            set => SetValue(CollapsedHeightProperty, value);
        }
        static ExpandingBorder()
        {
            IsExpandedProperty.Changed.AddClassHandler<ExpandingBorder>(IsExpandedChanged);
            CollapsedHeightProperty.Changed.AddClassHandler<ExpandingBorder>(HeightChanged);
            TargetHeightProperty.Changed.AddClassHandler<ExpandingBorder>(HeightChanged);
        }

        /// <summary>
        /// A new collapsed or target height is applied at once to whichever state the border is in,
        /// and the change is animated.
        /// </summary>
        private static void HeightChanged(ExpandingBorder border, AvaloniaPropertyChangedEventArgs e)
        {
            border.SetHeight();
        }

        private void SetHeight()
        {
            if (IsExpanded)
            {
                UnCollapse();
            }
            else
            {
                Collapse();
            }
        }
        /// <summary>
        /// The transition on HeightProperty makes every Height assignment below animate instead of
        /// jumping.
        /// </summary>
        public ExpandingBorder()
        {
            heightTransition = new DoubleTransition();
            heightTransition.Property = HeightProperty;
            heightTransition.Duration = TimeSpan.FromSeconds(0.15);
            Transitions tran = new Transitions();
            tran.Add(heightTransition);
            Transitions = tran;
        }
        private static void IsExpandedChanged(ExpandingBorder border, AvaloniaPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {
                border.UnCollapse();
            }
            else
            {
                border.Collapse();
            }
        }
        public void Collapse()
        {
            Height = CollapsedHeight;
        }
        /// <summary>
        /// Recorded in ArrangeCore. It is 0 until the first arrange, so an early UnCollapse with
        /// TargetHeight &lt;= 0 animates to height 0.
        /// </summary>
        double availableHeight;
        public void UnCollapse()
        {
            if (TargetHeight > 0)
            {
                Height = TargetHeight;
            }
            else
            {
                Height = availableHeight;
            }
        }
        /// <summary>
        /// Only a negative TargetHeight makes the expanded height follow each arrange. With
        /// TargetHeight 0, UnCollapse takes the arranged height once.
        /// </summary>
        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            availableHeight = finalRect.Height;
            if (IsExpanded == true)
            {
                if (Height != availableHeight && TargetHeight < 0)
                {
                    Height = availableHeight;
                }
            }
        }
    }
}
