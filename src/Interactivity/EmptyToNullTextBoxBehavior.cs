/*
 * Attached to a TextBox, this behavior listens for the box losing keyboard focus. When that
 * happens while IsEnabled is true and Text is null or empty, it assigns null to Text.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Controls;

namespace WirelessAccessPoint.Interactivity
{
    /// <summary>
    /// 空文字列をNULLに変換する制御
    /// </summary>
    public class EmptyToNullTextBoxBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Registered with a default of true, so the conversion runs unless a setter or binding
        /// turns it off.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(
            "IsEnabled",
            typeof(bool),
            typeof(EmptyToNullTextBoxBehavior),
            new FrameworkPropertyMetadata(true));

        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.LostKeyboardFocus += LostKeyboardFocus;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.LostKeyboardFocus -= LostKeyboardFocus;
        }

        /// <summary>
        /// The sender is the associated TextBox, since OnAttached subscribes only that object's
        /// event.
        /// </summary>
        private void LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (IsEnabled == false)
            {
                return;
            }
            var textbox = sender as TextBox;
            if (string.IsNullOrEmpty(textbox.Text))
            {
                textbox.Text = null;
            }
        }
    }
}
