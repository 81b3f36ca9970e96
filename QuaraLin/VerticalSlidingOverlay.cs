/*
 * A content control that slides vertically into view by animating its top margin. During measure
 * its Height is set to the available height minus 60. Expanded, it sits 60 below the top;
 * collapsed, its top margin is the available height plus 60, which places it past the bottom.
 * Content decides the state: an EditableViewModel expands it and collapses it again when its edit
 * finishes. A 0.3 s exponential ease-out transition on Margin animates every change.
 */
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Layout;
using RalvoTia.Backend;
using System;
namespace QuaraLin;
public class VerticalSlidingOverlay : ContentControl
{
    #region Expanded
    public static readonly StyledProperty<bool> IsExpandedProperty =
        AvaloniaProperty.Register<VerticalSlidingOverlay, bool>(nameof(IsExpanded));

    public bool IsExpanded
    {
        get => GetValue(IsExpandedProperty);
        set => SetValue(IsExpandedProperty, value);
    }

    static VerticalSlidingOverlay()
    {
        // Every IsExpanded change recomputes the margin, and the margin transition animates the
        // move.
        IsExpandedProperty.Changed.AddClassHandler<VerticalSlidingOverlay>((s, o) =>
        {
            s.SetMargin();
        });

        ContentProperty.Changed.AddClassHandler<VerticalSlidingOverlay>(ContentChanged);
    }

    private static void ContentChanged(VerticalSlidingOverlay sender, AvaloniaPropertyChangedEventArgs e)
    {
        // Editable content opens the panel and closes it when editing ends; any other content,
        // including null, closes it. A replaced model no longer closes it.
        if (e.OldValue is EditableViewModel old)
        {
            old.OnEditFinished -= sender.EditFinished;
        }
        if (e.NewValue is EditableViewModel model)
        {
            model.OnEditFinished += sender.EditFinished;
            sender.IsExpanded = true;
        }
        else
        {
            sender.IsExpanded = false;
        }
    }
    /// <summary>
    /// Last available size seen in measure; it starts at zero, so collapsing before the first
    /// measure gives a top margin of 60, the same as expanded.
    /// </summary>
    private Avalonia.Size available = new Size(0,0);
    protected override Size MeasureCore(Size availableSize)
    {
        // Only height changes are acted on, which also keeps the re-measure that setting Height
        // can cause from repeating the work. For example, an available height of 800 gives a
        // Height of 740 and a collapsed top margin of 860.
        if (availableSize.Height != available.Height)
        {
            available = availableSize;
            Height = available.Height - 60d;
            SetMargin();
        }
        return base.MeasureCore(availableSize);
    }

    #region constructor
    public VerticalSlidingOverlay()
    {
        Avalonia.Animation.Transitions transitions = new Transitions();
        var marginTransition = new ThicknessTransition();
        marginTransition.Property = MarginProperty;
        marginTransition.Duration = TimeSpan.FromSeconds(0.3);
        marginTransition.Easing = new ExponentialEaseOut();

        transitions.Add(marginTransition);
        Transitions = transitions;
    }
    #endregion

    #endregion

    #region private methods
    /// <summary>
    /// The result is ignored, so any finished edit collapses the overlay.
    /// </summary>
    private void EditFinished(object result)
    {
        IsExpanded = false;
    }

    private void SetMargin()
    {
        if (IsExpanded)
        {
            // With Height equal to the available height minus 60, a top margin of 60 makes the
            // overlay fill the rest of the space.
            Margin = new Thickness(0, 60d, 0, 0);
        }
        else
        {
            // The top edge lies 60 past the bottom of the available space, so the collapsed
            // overlay sits entirely out of view.
            Margin = new Thickness(0, available.Height + 60d, 0, 0);
        }
    }
    #endregion
}
