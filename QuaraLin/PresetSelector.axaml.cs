/*
 * Shows a row or grid of round, numbered buttons, one per preset, whose selection is bound two way
 * to Value. Changing MaxCount or ButtonSize clears the ContentGrid from the loaded XAML and
 * rebuilds every button, so the grid must exist when those change. Each arrange then picks the
 * grid's shape from the grid's own proportions.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;

namespace QuaraLin
{
    public partial class PresetSelector : UserControl
    {
        /// <summary>
        /// Value and MaxCount bind two way by default, while ColumnCount and ButtonSize bind one
        /// way.
        /// </summary>
        public static readonly StyledProperty<int> ValueProperty = AvaloniaProperty.Register<PresetSelector, int>("Value", 0, false, Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<int> MaxCountProperty = AvaloniaProperty.Register<PresetSelector, int>("MaxCount", 0, false, Avalonia.Data.BindingMode.TwoWay);

        public static readonly StyledProperty<int> ColumnCountProperty = AvaloniaProperty.Register<PresetSelector, int>("ColumnCount", 0, false, Avalonia.Data.BindingMode.OneWay);

        public static readonly StyledProperty<double> ButtonSizeProperty = AvaloniaProperty.Register<PresetSelector, double>("ButtonSize", 30, false, Avalonia.Data.BindingMode.OneWay);

        static PresetSelector()
        {
            MaxCountProperty.Changed.AddClassHandler<PresetSelector>(ButtonNamesChanged);
            ButtonSizeProperty.Changed.AddClassHandler<PresetSelector>(ButtonNamesChanged);
        }

        private static void ButtonNamesChanged(PresetSelector selector, AvaloniaPropertyChangedEventArgs e)
             => selector.GenerateButtons();

        public int Value { set => SetValue(ValueProperty, value); }
        public int MaxCount { get => GetValue(MaxCountProperty); }
        public int ColumnCount { get => GetValue(ColumnCountProperty); }
        public double ButtonSize { get => GetValue(ButtonSizeProperty); set => SetValue(ButtonSizeProperty, value); }

        protected override void ArrangeCore(Rect finalRect)
        {
            base.ArrangeCore(finalRect);
            // Above six buttons, the grid keeps whatever layout it already has.
            if (MaxCount > 6) return;

            UniformGrid contentGrid = this.FindControl<UniformGrid>("ContentGrid");
            // A wide grid gets one row of MaxCount columns, with Rows set to 0 so that UniformGrid
            // derives the row count. Otherwise ColumnCount sets the columns.
            if (contentGrid.Bounds.Width > contentGrid.Bounds.Height)
            {
                contentGrid.Rows = 0;
                contentGrid.Columns = MaxCount;
            }
            else
            {
                contentGrid.Columns = ColumnCount;
            }
        }

        private void GenerateButtons()
        {
            var contentGrid = this.FindControl<UniformGrid>("ContentGrid");
            // Clearing first means a rebuild replaces the buttons rather than adding to them.
            contentGrid.Children.Clear();

            for (int i = 0; i < MaxCount; i++)
            {
                contentGrid.Children.Add(GenerateRadioButton(i));
            }
        }

        private LHRadioPanel GenerateRadioButton(int i)
        {
            // Numerals exist for indices 0 to 5, the six buttons ArrangeCore lays out; later ones show
            // their number.
            string[] Numerals = new string[] { "I", "II", "III", "IV", "V", "VI" };

            // The !! indexer binds each button's Value two way to this control's Value, and ID is
            // the button's index. Size is fixed at creation: a ButtonSize of 30 gives radius 15,
            // which makes a circle. Index 2 reads III and index 7 reads 8.
            return new LHRadioPanel()
            {
                ID = i,
                [!!LHRadioPanel.ValueProperty] = this[!!ValueProperty],
                Content = i < Numerals.Length ? Numerals[i] : (i + 1).ToString(),
                Height = ButtonSize,
                Width = ButtonSize,
                CornerRadius = new CornerRadius(ButtonSize / 2)
            };
        }

        public PresetSelector()
        {
            InitializeComponent();
        }
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
