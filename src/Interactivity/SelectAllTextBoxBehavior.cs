/*
 * Selects the whole text of a TextBox each time it gains focus, unless the bindable IsEnabled
 * property is false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WirelessAccessPoint.Interactivity
{
    public class SelectAllTextBoxBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Defaults to true, so attaching the behavior without setting IsEnabled turns select-all
        /// on.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(SelectAllTextBoxBehavior),
            new FrameworkPropertyMetadata(true));

        public bool IsEnabled
        {
            get { return (bool)this.GetValue(IsEnabledProperty); }
            set { this.SetValue(IsEnabledProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.GotFocus += this.GotFocus;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.GotFocus -= this.GotFocus;
        }

        /// <summary>
        /// Works on sender, which is the TextBox this handler was attached to in OnAttached.
        /// </summary>
        private void GotFocus(object sender, RoutedEventArgs e)
        {
            if (this.IsEnabled)
            {
                (sender as TextBox).SelectAll();
            }
        }
    }
}
