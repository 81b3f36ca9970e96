/*
 * Integer slider drawn on a canvas from three template parts: a left track, a right track and a
 * square thumb. Value maps linearly from Minimum..Maximum onto the span between half the canvas
 * height from each end, which keeps the thumb's centre inside the canvas. A left-button press or
 * drag turns the pointer's X back into Value. Each Value change, through the class handler, moves
 * the thumb and resizes both tracks. ArrangeCore sizes the parts from the canvas height on every
 * layout pass, then reapplies the current Value.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Diagnostics;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using System;

namespace QuaraLin
{
    public class HorizontalSlider : TemplatedControl
    {
        static HorizontalSlider()
        {
            ValueProperty.Changed.AddClassHandler<HorizontalSlider>(OnValueChanged);
        }

        private static void OnValueChanged(HorizontalSlider slider, AvaloniaPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
               // SetThumb clamps to Minimum..Maximum, so an out-of-range Value is kept as set but
               // drawn at the nearest end.
               slider.SetThumb((int)e.NewValue);
            }
        }

        public static readonly StyledProperty<IBrush?> RightTrackBrushProperty =
                AvaloniaProperty.Register<HorizontalSlider, IBrush?>(nameof(RightTrackBrush));

        public IBrush? RightTrackBrush
        {
            set
            {
                SetValue(RightTrackBrushProperty, value);
            }
        }

        public static readonly StyledProperty<IBrush?> LeftTrackBrushProperty =
                AvaloniaProperty.Register<HorizontalSlider, IBrush?>(nameof(LeftTrackBrush));

        public IBrush? LeftTrackBrush
        {
            set
            {
                SetValue(LeftTrackBrushProperty, value);
            }
        }

        public static readonly StyledProperty<IBrush?> ThumbBrushProperty =
                AvaloniaProperty.Register<HorizontalSlider, IBrush?>(nameof(ThumbBrush));

        public IBrush? ThumbBrush
        {
            set
            {
                SetValue(ThumbBrushProperty, value);
            }
        }


        public static readonly StyledProperty<Int32> ValueProperty =
           AvaloniaProperty.Register<HorizontalSlider, Int32>(nameof(Value), 0);

        public Int32 Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Plain CLR properties with range 0..255 by default. Changing them moves nothing until the
        /// next Value change or arrange.
        /// </summary>
        public Int32 Minimum { get; set; }
        public Int32 Maximum { get; set; } = 255;

        private Border? leftBorder;
        private Border? rightBorder;

        private RoundedBorder? thumb;

        private Canvas? canvas;

        /// <summary>
        /// Handlers are removed before they are added, so a reapplied template leaves one of each.
        /// </summary>
        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            leftBorder = e.NameScope.Find<Border>("LeftLine");
            rightBorder = e.NameScope.Find<Border>("RightLine");
            thumb = e.NameScope.Find<RoundedBorder>("Thumb");
            canvas = e.NameScope.Find<Canvas>("Canvas");
            PointerPressed -= HorizontalSlider_PointerPressed;
            PointerMoved -= HorizontalSlider_PointerMoved;
            PointerPressed += HorizontalSlider_PointerPressed;
            PointerMoved += HorizontalSlider_PointerMoved;
        }

        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);

            // Tracks are half the canvas height and centred vertically, while the thumb is a
            // square of the full canvas height.
            leftBorder.Height = canvas.Bounds.Height / 2;
            // A corner radius of half the height rounds the left end of the left track fully.
            leftBorder.CornerRadius = new CornerRadius(leftBorder.Height / 2, 3, 3, leftBorder.Height / 2);
            Canvas.SetTop(leftBorder, (canvas.Bounds.Height - leftBorder.Height) / 2);
            rightBorder.Height = canvas.Bounds.Height / 2;
            rightBorder.CornerRadius = new CornerRadius(0, rightBorder.Height, rightBorder.Height, 0);
            Canvas.SetTop(rightBorder, (canvas.Bounds.Height - leftBorder.Height) / 2);
            // The right track is anchored to the canvas's right edge, so changing its width only
            // moves its left end.
            Canvas.SetRight(rightBorder, 0);
            thumb.Width = canvas.Bounds.Height;
            thumb.Height = canvas.Bounds.Height;
            // Provisional thumb position, immediately replaced by SetThumb using the current
            // Value.
            Canvas.SetLeft(thumb, leftBorder.Width - thumb.Width / 2);
            SetThumb(this.Value);
        }

        private void HorizontalSlider_PointerMoved(object? sender, PointerEventArgs e)
        {
            if (e.GetCurrentPoint(this).Properties.IsLeftButtonPressed)
            {
                var position = e.GetPosition(this).X;
                // Clamps the pointer to [h/2, width - h/2], matching SetThumb's output range.
                // Example: on a 200×20 canvas the range is 10..190, and X = 100 maps to 90×255/180
                // = 127.5, which truncates to 127.
                if (position >= (canvas.Bounds.Width) - canvas.Bounds.Height/2)
                {
                    position = (canvas.Bounds.Width) - canvas.Bounds.Height/2;
                }
                if (position < canvas.Bounds.Height / 2)
                {
                    position = canvas.Bounds.Height / 2;
                }
                Value = (int)map(position, canvas.Bounds.Height / 2, canvas.Bounds.Width - canvas.Bounds.Height / 2, Minimum, Maximum);
            }
        }

        private void HorizontalSlider_PointerPressed(object? sender, PointerPressedEventArgs e)
        {
            // A press is treated as a move, so clicking anywhere jumps the thumb to that point.
            HorizontalSlider_PointerMoved(sender, e);
        }

        private void SetThumb(int value)
        {
            if (value > Maximum)
            {
                value = Maximum;
            }
            else if (value < Minimum)
            {
                value = Minimum;
            }
            if (thumb != null)
            {
                // Inverse of the pointer mapping. On the 200×20 canvas, Value 127 gives 10 +
                // 127×180/255 ≈ 99.6.
                var position = map(value, Minimum, Maximum, (canvas.Bounds.Height) / 2, (canvas.Bounds.Width) - canvas.Bounds.Height / 2);
                Canvas.SetLeft(thumb, position - thumb.Width / 2);
                // The left track runs from the canvas's left edge to the thumb centre, and the
                // right track covers the remainder.
                leftBorder.Width = position;
                rightBorder.Width = (canvas.Bounds.Width - position);
            }
        }

        public static double map(double x, double in_min, double in_max, double out_min, double out_max)
        {
            // Linear interpolation with no clamping: x equal to in_min gives out_min, and x equal
            // to in_max gives out_max.
            return out_min + (x - in_min) * (out_max - out_min) / (in_max - in_min);
        }

    }
}
