/*
 * Colour picker image that samples a colour wheel. The wheel PNG asset is decoded into a SkiaSharp
 * bitmap and resized to a square matching the control's arranged size. A left-button press or drag
 * inside the wheel's circle then reads the pixel under the pointer into CurrentColor. Until the
 * first arrange there is no resized bitmap, and PickColor returns black.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Platform;
using SkiaSharp;
using System;

namespace QuaraLin
{
    public class ImageColourPicker : Image
    {
        public static readonly StyledProperty<Color> CurrentColorProperty =
            AvaloniaProperty.Register<ImageColourPicker, Color>(nameof(CurrentColor));

        public Color CurrentColor
        {
            set
            {
                SetValue(CurrentColorProperty, value);
            }
        }

        public static readonly StyledProperty<int> IntMarginProperty =
            AvaloniaProperty.Register<ImageColourPicker, int>(nameof(IntMargin), 0);

        public int IntMargin
        {
            get
            {
                return GetValue(IntMarginProperty);
            }
        }

        private SKBitmap wheelBitmap;
        private SKBitmap backgroundBitmap;

        /// <summary>
        /// The bitmap is resized to a square of the smaller side minus IntMargin; the pointer is
        /// scaled to it from the size the control is drawn at.
        /// </summary>
        protected override void ArrangeCore(Rect finalRect)
        {
            // Example: a 320×280 rect with IntMargin 10 gives min 280, so size is 270.
            int size = (int)Math.Round(Math.Min(finalRect.Width, finalRect.Height)) - IntMargin;

            if (wheelBitmap == null)
            {
                // The wheel asset is decoded once and kept; arranges at another size resize it.
                wheelBitmap = SKBitmap.Decode(AssetLoader.Open(new Uri("avares://QuaraLin/Assets/bigwheel300x300.png")));
            }
            // Comparing the width is enough because the bitmap is square; a null bitmap also
            // differs, so the first arrange always creates it.
            if (backgroundBitmap?.Width != size)
            {
                // Each resize starts from the original asset, and the previous copy is released.
                backgroundBitmap?.Dispose();
                backgroundBitmap = wheelBitmap.Resize(new SKSizeI(size, size), SKFilterQuality.High);
            }
            // Fixing Width and Height to the bitmap size makes the displayed image and the bitmap
            // share pixel dimensions, so pointer coordinates can index the bitmap.
            Width = Height = size;

            base.ArrangeCore(finalRect);
        }

        protected override void OnPointerPressed(PointerPressedEventArgs e)
        {
            // Capturing the pointer keeps move events arriving during a drag even when the pointer
            // leaves the control.
            e.Pointer.Capture(this);
            base.OnPointerPressed(e);
            // Runs the move logic at once, so a press alone picks a colour.
            OnPointerMoved(e);
        }

        protected override void OnPointerReleased(PointerReleasedEventArgs e)
        {
            base.OnPointerReleased(e);
        }

        protected override void OnPointerCaptureLost(PointerCaptureLostEventArgs e)
        {
            base.OnPointerCaptureLost(e);
        }

        protected override void OnPointerMoved(PointerEventArgs e)
        {
            base.OnPointerMoved(e);
            var pointerPoint = e.GetCurrentPoint(this);
            if (pointerPoint.Properties.IsLeftButtonPressed)
            {
                // Converts from drawn size to bitmap pixels; the factor is 1 when the control is
                // drawn at its set Width.
                var position = pointerPoint.Position * (Width / Bounds.Width);

                var halfWidth = Width / 2;
                var halfHeight = Height / 2;

                double radius_min = Math.Min(halfWidth, halfHeight); // there would be a gap if the control isn't square

                // Only points inside the inscribed circle pick a colour, so the square's corners
                // are ignored and the event stays unhandled there.
                if (GetDistance(halfWidth, halfHeight, position.X, position.Y) < radius_min)
                {            
                    CurrentColor = PickColor((int)position.X, (int)position.Y);
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Takes bitmap pixel coordinates and drops the pixel's alpha channel.
        /// </summary>
        public Color PickColor(int x, int y)
        {
            if (backgroundBitmap == null)
            { return Color.FromRgb(0, 0, 0); }
            SKColor pixel = backgroundBitmap.GetPixel(x, y);
            return Color.FromRgb(pixel.Red, pixel.Green, pixel.Blue);
        }

        private double GetDistance(double origin_x, double origin_y, double x, double y)
        {
            return Math.Sqrt(Math.Pow(x - origin_x, 2) + Math.Pow(y - origin_y, 2));
        }
    }
}
