using Avalonia.Controls;
using Avalonia.Interactivity;
using QuaraLin;

namespace QuaraLin;

public partial class QuestionView : UserControl
{
    /// <summary>
    /// Holds no logic; the buttons bind to CancelCommand and ConfirmCommand on the DataContext.
    /// </summary>
    public QuestionView()
    {
        // Loads the layout from the paired XAML.
        InitializeComponent();
    }
}
