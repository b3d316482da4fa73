/*
 * Trims whitespace from a PasswordBox's password when the box loses keyboard focus. Attaching
 * subscribes to that event and detaching unsubscribes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace WirelessAccessPoint.Interactivity
{
	public class TrimPasswordBoxBehavior : Behavior<PasswordBox>
	{
		public TrimMode TrimMode
		{
			get { return (TrimMode)GetValue(TrimModeProperty); }
			set { SetValue(TrimModeProperty, value); }
		}

		/// <summary>
		/// Defaults to Both, so a behavior declared without a TrimMode trims both ends.
		/// </summary>
		public static readonly DependencyProperty TrimModeProperty = DependencyProperty.Register("TrimMode", typeof(TrimMode), typeof(TrimPasswordBoxBehavior), new FrameworkPropertyMetadata(TrimMode.Both));

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.LostKeyboardFocus += LostKeyboardFocus;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.LostKeyboardFocus -= LostKeyboardFocus;
		}

		private void LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			var passwordBox = sender as PasswordBox;

			// Any TrimMode other than the three listed leaves the password as typed. For example,
			// "  abc " becomes "abc " with Start and "  abc" with End.
			if (passwordBox.Password != null)
				switch (TrimMode)
				{
					case TrimMode.Both:
						passwordBox.Password = passwordBox.Password.Trim();
						break;
					case TrimMode.Start:
						passwordBox.Password = passwordBox.Password.TrimStart();
						break;
					case TrimMode.End:
						passwordBox.Password = passwordBox.Password.TrimEnd();
						break;
				}
		}
	}
}
