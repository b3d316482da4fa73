/*
 * Stand-in for the CODE Framework's CircularProgressAnimation control, which no package registry
 * here serves: the plainest WPF control that shows work in progress, an indeterminate ProgressBar.
 */
using System.Windows.Controls;

namespace CODE.Framework.Wpf.Theme.Metro.Controls
{
    public class CircularProgressAnimation : ProgressBar
    {
        public CircularProgressAnimation()
        {
            this.IsIndeterminate = true;
        }
    }
}
