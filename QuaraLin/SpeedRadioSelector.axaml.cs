/*
 * Shows a row of radio panels, one per entry in ButtonIDs, joined by white bars, and holds the
 * selected ID in Value. Each ButtonIDs change rebuilds the row inside the XAML-loaded ContentGrid.
 * Every panel's Value is bound two-way to this control's Value, so a pick updates Value and
 * setting Value reaches every panel.
 */
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace QuaraLin
{
    public class SpeedRadioSelector : UserControl
    {
        /// <summary>
        /// Registered with TwoWay as its default binding mode, so a plain binding on Value writes
        /// the selected ID back to its source.
        /// </summary>
        public static readonly StyledProperty<int> ValueProperty =
            AvaloniaProperty.Register<SpeedRadioSelector, int>("Value", 0, defaultBindingMode: Avalonia.Data.BindingMode.TwoWay);
        public static readonly StyledProperty<int[]> ButtonIDsProperty =
            AvaloniaProperty.Register<SpeedRadioSelector, int[]>(nameof(ButtonIDs), new int[] { 0, 1, 2});
        public int Value
        {
            set => SetValue(ValueProperty, value);
        }
        public int[] ButtonIDs
        {
            get => GetValue(ButtonIDsProperty);
        }
        public SpeedRadioSelector()
        {
            InitializeComponent();
        }

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }

        static SpeedRadioSelector()
        {
            ButtonIDsProperty.Changed.AddClassHandler<SpeedRadioSelector>(ButtonIDsChanged);
        }

        private static void ButtonIDsChanged(SpeedRadioSelector selector, AvaloniaPropertyChangedEventArgs e)
        {
            selector.GenerateButtons();
        }

        private void GenerateButtons()
        {
            // Clearing both the children and the columns first keeps a rebuild from stacking new
            // panels and columns on top of the old ones.
            var grid = this.FindControl<Grid>("ContentGrid");
            grid.Children.Clear();
            grid.ColumnDefinitions.Clear();
            // Stops one short of the end because each pass adds a panel and the connector after
            // it, and the last panel gets no connector. For 3 IDs, panels land in columns 0, 2 and
            // 4 and bars in columns 1 and 3.
            for (int i = 0; i < ButtonIDs.Length - 1; i++)
            {
                var buttonColumn = new ColumnDefinition();
                buttonColumn.Width = new GridLength(24);
                var connectorColumn = new ColumnDefinition();
                connectorColumn.Width = GridLength.Star;
                grid.ColumnDefinitions.Add(buttonColumn);
                grid.ColumnDefinitions.Add(connectorColumn);
                var button = GenerateRadioButton(ButtonIDs[i]);
                Grid.SetColumn(button, i*2);
                grid.Children.Add(button);
                var separator = new Border();
                separator.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                separator.Height = 6;
                // Negative side margins stretch the bar 2 pixels into each neighbouring 24-pixel
                // panel column.
                separator.Margin = new Thickness(-2, 0, -2, 0);
                Grid.SetColumn(separator, i*2+1);
                grid.Children.Add(separator);
            }
            var lastButtonColumn = new ColumnDefinition();
            lastButtonColumn.Width = new GridLength(24);
            grid.ColumnDefinitions.Add(lastButtonColumn);
            var lastButton = GenerateRadioButton(ButtonIDs[^1]);
            Grid.SetColumn(lastButton, (ButtonIDs.Length - 1) * 2);
            grid.Children.Add(lastButton);
        }

        private LHRadioPanel GenerateRadioButton(int ID)
        {
            // The !! indexer binds the panel's Value two-way to this control's Value.
            var button = new LHRadioPanel()
            {
                ID = ID,
                [!!LHRadioPanel.ValueProperty] = this[!!SpeedRadioSelector.ValueProperty]
            };
            button.Classes.Add("Button");
            return button;
        }
    }
}
