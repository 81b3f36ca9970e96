/*
 * Flips one page out and another in along the vertical axis by animating ScaleTransform.ScaleY on
 * each visual. The outgoing visual shrinks from 1 to 0 during the first half of Duration and stays
 * at 0. The incoming visual is made visible, held at 0 for the first half and grown to 1 during
 * the second half. For a 400 ms Duration, the outgoing page collapses over 0–200 ms and the
 * incoming page opens over 200–400 ms. Both animations run together, and Start waits for both
 * before hiding the outgoing visual.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Animation.Easings;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Styling;

namespace QuaraLin;

public class VerticalFlipTransition : IPageTransition
{
    public VerticalFlipTransition() { }

    /// <summary>
    /// Both animations use this length, and each half of the flip takes half of it.
    /// </summary>
    public TimeSpan Duration { get; set; }

    public async Task Start(Visual? from, Visual? to, bool forward, CancellationToken cancellationToken)
    {
        // If the token is already cancelled, Start returns before touching either visual, so both
        // keep their current visibility and scale.
        if (cancellationToken.IsCancellationRequested)
        {
            return;
        }

        var tasks = new List<Task>();

        var prop = ScaleTransform.ScaleYProperty;

        if (from is not null)
        {
            // FillMode.Forward keeps the final 0.0 after the animation ends, so the outgoing
            // visual stays collapsed until it is hidden at the end of Start.
            var anim = new Animation
            {
                FillMode = FillMode.Forward,
                Children =
                {
                    new KeyFrame
                    {
                        Setters = { new Setter { Property = prop, Value = 1.0 } },
                        Cue = new Cue(0)
                    },
                    new KeyFrame
                    {
                        Setters = { new Setter { Property = prop, Value = 0.0 } },
                        Cue = new Cue(0.5)
                    },
                    new KeyFrame
                    {
                        Setters = { new Setter { Property = prop, Value = 0.0 } },
                        Cue = new Cue(1.0)
                    }
                },
                Duration = Duration
            };

            tasks.Add(anim.RunAsync(from, cancellationToken));
        }

        if (to is not null)
        {
            // The visual must be visible for its growth to show; the cue-0 key frame starts it at
            // zero height, so it does not appear at full size first.
            to.IsVisible = true;
            var anim = new Animation
            {
                FillMode = FillMode.Forward,
                Children =
                {
                    new KeyFrame
                    {
                        Setters = { new Setter { Property = prop, Value = 0.0 } },
                        Cue = new Cue(0)
                    },
                    new KeyFrame
                    {
                        Setters = { new Setter { Property = prop, Value = 0.0 } },
                        Cue = new Cue(0.5)
                    },
                    new KeyFrame
                    {
                        Setters = { new Setter { Property = prop, Value = 1.0 } },
                        Cue = new Cue(1.0)
                    }
                },
                Duration = Duration
            };

            tasks.Add(anim.RunAsync(to, cancellationToken));
        }

        // If both visuals are null the list is empty and WhenAll completes at once.
        await Task.WhenAll(tasks);
        // When cancelled, the outgoing visual stays visible, possibly partly scaled.
        if (from is not null && !cancellationToken.IsCancellationRequested)
        {
            from.IsVisible = false;
        }
    }
}
