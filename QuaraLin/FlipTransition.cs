/*
 * A page transition that flips one visual into another by animating ScaleX. The outgoing visual
 * shrinks to zero width in the first half, and the incoming one grows from zero in the second
 * half. Both animations start together and are awaited together. Afterwards the outgoing visual is
 * hidden unless the token was cancelled.
 */
using Avalonia;
using Avalonia.Animation;
using Avalonia.Media;
using Avalonia.Styling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuaraLin
{
    public class FlipTransition : IPageTransition
    {
        /// <summary>
        /// Total length. Each visual moves during one half: with 400 ms, the old one closes over
        /// 0–200 ms and the new one opens over 200–400 ms.
        /// </summary>
        public TimeSpan Duration { get; set; }
        public async Task Start(Visual from, Visual to, bool forward, CancellationToken cancellationToken)
        {
            // If cancelled before starting, nothing is animated and neither visual's visibility
            // changes.
            if (!cancellationToken.IsCancellationRequested)
            {
                var tasks = new List<Task>();
                var scaleXProperty = ScaleTransform.ScaleXProperty;
                if (from != null)
                {
                    // FillMode.Forward keeps ScaleX at 0 after the run, so the old visual does not
                    // snap back before it is hidden.
                    var animation = new Animation()
                    {
                        FillMode = FillMode.Forward,
                        Children =
                    {
                        new KeyFrame()
                        {
                            Setters =
                            {
                                new Setter { Property = scaleXProperty, Value = 1.0 }
                            },
                            Cue = new Cue(0d)
                        },
                        new KeyFrame()
                        {
                            Setters =
                            {
                                new Setter { Property = scaleXProperty, Value =0.0 }
                            },
                            Cue = new Cue(.5d)
                        },
                        new KeyFrame()
                        {
                            Setters =
                            {
                                new Setter { Property = scaleXProperty, Value =0.0 }
                            },
                            Cue = new Cue(1.0d)
                        }
                    },
                        Duration = Duration
                    };
                    tasks.Add(animation.RunAsync(from, cancellationToken));
                }
                if (to != null)
                {
                    // The new visual is made visible first. Its animation starts at ScaleX 0 and
                    // holds there for the first half, so it stays invisible while the old one
                    // closes.
                    to.IsVisible = true;
                    var animation = new Avalonia.Animation.Animation()
                    {
                        FillMode = FillMode.Forward,
                        Children =
                    {
                        new KeyFrame()
                        {
                            Setters =
                            {
                                new Setter { Property = scaleXProperty, Value = 0.0 }
                            },
                            Cue = new Cue(0d)
                        },
                        new KeyFrame()
                        {
                            Setters =
                            {
                                new Setter { Property = scaleXProperty, Value =0.0 }
                            },
                            Cue = new Cue(0.5d)
                        },
                        new KeyFrame()
                        {
                            Setters =
                            {
                                new Setter { Property = scaleXProperty, Value = 1.0 }
                            },
                            Cue = new Cue(1.0d)
                        }
                    },
                        Duration = Duration
                    };
                    tasks.Add(animation.RunAsync(to, cancellationToken));
                }
                // Waits for both animations. If one visual is null, only the other is awaited, and
                // with both null this completes at once.
                await Task.WhenAll(tasks);
                // A cancelled transition leaves the old visual visible.
                if (from != null && !cancellationToken.IsCancellationRequested)
                {
                    from.IsVisible = false;
                }
            }
        }
    } 
}
