/*
 * Exposes CircularProgressAnimation unchanged under the ProgressRing name.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace CODE.Framework.Wpf.Theme.Metro.Controls
{
    public class ProgressRing : CircularProgressAnimation
    {
        public ProgressRing() : base() { }
    }
}
