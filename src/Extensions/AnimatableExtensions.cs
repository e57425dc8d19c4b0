/*
 * Passing a null clock to ApplyAnimationClock removes the animation on the property and restores
 * its non-animated value.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace valmebex.Extensions
{
    public static class AnimatableExtensions
    {
        public static void ClearAnimation(this Animatable source, DependencyProperty dp)
        {
            source.ApplyAnimationClock(dp, null);
        }
    }
}
