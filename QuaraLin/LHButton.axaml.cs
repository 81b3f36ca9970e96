/*
 * Button whose click updates Value in one of two modes. With Increment 0 it sets Value to its ID,
 * selecting a fixed choice. Otherwise it adds Increment, but a result at or below MinValue is
 * replaced by MinValue.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Metadata;
using Avalonia.Styling;

namespace QuaraLin
{
    public class LHButton : Button
    {
        public static readonly StyledProperty<int> ValueProperty =
        AvaloniaProperty.Register<LHButton, int>(nameof(Value), 0);

        public int Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly StyledProperty<int> MinValueProperty =
       AvaloniaProperty.Register<LHButton, int>(nameof(MinValue), 0);

        public int MinValue
        {
            get { return GetValue(MinValueProperty); }
        }

        public static readonly StyledProperty<int> IncrementProperty =
            AvaloniaProperty.Register<LHButton, int>(nameof(Increment), 0);

        public int Increment
        {
            get { return GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public static readonly StyledProperty<int> IDProperty =
            AvaloniaProperty.Register<LHButton, int>(nameof(ID), 0);

        public int ID
        {
            get { return GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }

        

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }



        protected override void OnPointerEntered(PointerEventArgs e)
        {
            base.OnPointerEntered(e);
        }

        protected override void OnPointerExited(PointerEventArgs e)
        {
            base.OnPointerExited(e);
        }

        protected override void OnClick()
        {
            base.OnClick();
            // Increment 0, the registered default, selects the ID mode.
            if (Increment == 0)
            {
                Value = ID;
            }
            else
            {
                // Example with MinValue 0 and Increment -3: Value 5 becomes 2; on the next click 2
                // - 3 = -1 is not above 0, so Value becomes 0. There is no upper limit for
                // positive increments.
                if (Value + Increment > MinValue)
                {
                    Value += Increment;
                }
                else
                {
                    Value = MinValue;
                }
            }
        }
    }
}
