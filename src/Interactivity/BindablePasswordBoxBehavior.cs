/*
 * Gives a PasswordBox a bindable Password, since the box's own Password is not a dependency
 * property. The behavior's property binds two-way by default. The change callback pushes changes
 * from the binding into the box, and the PasswordChanged handler pushes typing back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace WirelessAccessPoint.Interactivity
{
    public class BindablePasswordBoxBehavior : Behavior<PasswordBox>
    {
        public static readonly DependencyProperty PasswordProperty = 
            DependencyProperty.Register("Password", typeof(string), typeof(BindablePasswordBoxBehavior),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PasswordPropertyChangedCallback));

        private static void PasswordPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as BindablePasswordBoxBehavior;
            var passwordValue = e.NewValue as string;
            // Both directions skip equal values, so the echo from setting one side stops after a
            // single round.
            if (self.AssociatedObject.Password != passwordValue)
            {
                self.AssociatedObject.Password = passwordValue;
            }
        }

        public string Password
        {
            get { return this.GetValue(PasswordProperty) as string; }
            set { this.SetValue(PasswordProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Copies the bound value in before subscribing, so this first assignment doesn't raise
            // a write back to the source.
            this.AssociatedObject.Password = this.Password;
            this.AssociatedObject.PasswordChanged += this.PasswordChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.PasswordChanged -= this.PasswordChanged;
        }

        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            if (passwordBox.Password != this.Password)
            {
                this.Password = passwordBox.Password;
            }
        }
    }
}
