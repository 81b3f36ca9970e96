/*
 * Radio button whose checked state follows a shared integer Value: it is checked when Value equals
 * its ID, and a click that checks it writes its ID back into Value. Value binds two-way by
 * default, so several panels bound to the same source work as a group selected by number. The
 * state is synced in three places: the Value change handler, every ArrangeCore and OnClick.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Media;
using Avalonia.Styling;

namespace QuaraLin
{
    public class LHRadioPanel : RadioButton
    {
        public static readonly StyledProperty<bool> ZoomAllowedProperty =
            AvaloniaProperty.Register<LHRadioPanel, bool>(nameof(ZoomAllowed), true);

        public bool ZoomAllowed
        {
            set { SetValue(ZoomAllowedProperty, value); }
        }

        public static readonly StyledProperty<int> ValueProperty =
            AvaloniaProperty.Register<LHRadioPanel, int>(nameof(Value), defaultBindingMode: BindingMode.TwoWay);

        public static readonly StyledProperty<int> IDProperty =
            AvaloniaProperty.Register<LHRadioPanel, int>(nameof(ID));

        public int Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int ID
        {
            get { return GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }

        static LHRadioPanel()
        {
            ValueProperty.Changed.AddClassHandler<LHRadioPanel>(ValueChanged);
        }

        private ContentPresenter? cp;
        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            this.cp = e.NameScope.Find<ContentPresenter>("Presenter");
        }

        private static void ValueChanged(LHRadioPanel panel, AvaloniaPropertyChangedEventArgs e)
        {
            if (panel != null && e.NewValue != null)
            {
                // Example: for a panel with ID 2, Value changing to 2 checks it, and any other
                // value unchecks it.
                if (panel.ID == (int)e.NewValue)
                {
                    panel.IsChecked = true;
                }
                else
                {
                    panel.IsChecked = false;
                }
            }
        }

        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            // Re-syncing on each layout pass corrects a panel whose IsChecked changed without a
            // matching Value change.
            if (Value == ID)
            {
                this.IsChecked = true;
            } else
            {
                this.IsChecked = false;
            }
        }

        protected override void OnClick()
        {
            base.OnClick();
            // Value is only written when the click leaves this panel checked.
            if (this.IsChecked == true)
            {
                this.Value = this.ID;
            }
        }
    }
}
