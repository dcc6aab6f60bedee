/*
 * Attached properties that track a PasswordBox's length, focus and whether it has text, and that
 * drive the drawn caret of a HintedPasswordBox. Setting IsMonitoring to true subscribes
 * PasswordChanged, GotFocus, LostFocus and PreviewKeyDown; false removes them. Each password
 * change stores the length, which also rewrites the template's CaretAlign TextBox to one bullet
 * per character so its layout matches the masked text. Each key press updates the parent
 * HintedPasswordBox's CaretIndex and then repositions the caret.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Obsavio.UI
{
    public class PasswordBoxMonitor : DependencyObject
    {
        #region IsMonitoring
        public static readonly DependencyProperty IsMonitoringProperty =
           DependencyProperty.RegisterAttached("IsMonitoring", typeof(bool), typeof(PasswordBoxMonitor),
               new UIPropertyMetadata(false, OnIsMonitoringChanged));

        public static bool GetIsMonitoring(DependencyObject obj) => (bool)obj.GetValue(IsMonitoringProperty);

        public static void SetIsMonitoring(DependencyObject obj, bool value) => obj.SetValue(IsMonitoringProperty, value);

        #endregion
        public static readonly DependencyProperty PasswordLengthProperty =
            DependencyProperty.RegisterAttached("PasswordLength", typeof(int), typeof(PasswordBoxMonitor),
                new UIPropertyMetadata(0));

        public static int GetPasswordLength(DependencyObject obj) => (int)obj.GetValue(PasswordLengthProperty);

        /// <summary>
        /// A value of 4 writes four bullets into CaretAlign, whose TextChanged lets
        /// HintedPasswordBox move the caret; Enumerable.Repeat throws on a negative count.
        /// </summary>
        public static void SetPasswordLength(DependencyObject obj, int value)
        {
            obj.SetValue(PasswordLengthProperty, value);
            var textBox = UiHelper.FindChild<TextBox>(obj, "CaretAlign");
            if (textBox != null) textBox.Text = String.Concat( Enumerable.Repeat("●", value)); 
        }

        #region IsFocused

        public static readonly DependencyProperty IsFocusedProperty =
           DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(PasswordBoxMonitor),
               new UIPropertyMetadata(false));

        public static bool GetIsFocused(DependencyObject obj) => (bool)obj.GetValue(IsFocusedProperty);

        public static void SetIsFocused(DependencyObject obj, bool value) => obj.SetValue(IsFocusedProperty, value);
        #endregion

        public static readonly DependencyProperty HasTextProperty =
            DependencyProperty.RegisterAttached("HasText", typeof(bool), typeof(PasswordBoxMonitor),
                new UIPropertyMetadata(false));

        public static bool GetHasText(DependencyObject obj) => (bool)obj.GetValue(HasTextProperty);

        public static void SetHasText(DependencyObject obj, bool value) => obj.SetValue(HasTextProperty, value);

        #region Events

        /// <summary>
        /// Elements other than a PasswordBox are ignored.
        /// </summary>
        private static void OnIsMonitoringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pwd = d as PasswordBox;
            if (pwd == null) return;
            if ((bool)e.NewValue)
            {
                pwd.PasswordChanged += PasswordChanged;
                pwd.GotFocus += FocusChanged;
                pwd.LostFocus += FocusChanged;
                pwd.PreviewKeyDown += KeyDown;
            }
            else
            {
                pwd.PasswordChanged -= PasswordChanged;
                pwd.GotFocus -= FocusChanged;
                pwd.LostFocus -= FocusChanged;
                pwd.PreviewKeyDown -= KeyDown;
            }
        }

        /// <summary>
        /// Runs on PreviewKeyDown, before the PasswordBox applies the key, so CaretIndex moves
        /// ahead of the text change. Boxes not placed directly inside a HintedPasswordBox are
        /// skipped.
        /// </summary>
        private static void KeyDown(object sender, KeyEventArgs e)
        {
            var parent = (sender as PasswordBox)?.Parent as HintedPasswordBox;
            if (parent == null)
            {
                return;
            }
            switch (e.Key)
            {
                // Backspace and Left step back one, stopping at 0; Right steps forward, stopping
                // at the password length read before this key takes effect.
                case Key.Back:
                case Key.Left:
                    if (parent.CaretIndex > 0)
                    {
                        parent.CaretIndex--;
                    }
                    break;
                case Key.Right:
                    if (parent.CaretIndex < parent.Password.Length)
                    {
                        parent.CaretIndex++;
                    }
                    break;
                // Key.Prior and Key.Next are Page Up and Page Down, handled like Home and End.
                case Key.Prior:
                case Key.Home:
                    parent.CaretIndex = 0;
                    break;
                case Key.Next:
                case Key.End:
                    parent.CaretIndex = parent.Password.Length;
                    break;
                // Delete removes the character after the caret, and Up adds no character, so the
                // index stays.
                case Key.Delete:
                case Key.Up:
                    break;
                // Any other key, including typed characters, advances the caret by one. For
                // example, typing at index 3 gives 4.
                default:
                    parent.CaretIndex += 1;
                    break;
            }
            // Passes the PasswordBox itself, the first form that SetCaretToCorrectPosition accepts
            // when finding the parent.
            HintedPasswordBox.SetCaretToCorrectPosition(sender as PasswordBox);
        }

        /// <summary>
        /// Both values come from the new password: "abc" stores 3 and true, an empty password 0 and
        /// false.
        /// </summary>
        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox pwd)
            {
                SetPasswordLength(pwd, pwd.Password.Length);
                SetHasText(pwd, pwd.Password.Length > 0);
            }
        }

        /// <summary>
        /// Shared by GotFocus and LostFocus; it reads the box's IsFocused rather than the event
        /// type, so it stores the box's own focus state.
        /// </summary>
        private static void FocusChanged(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox pwd)
            {
                SetIsFocused(pwd, pwd.IsFocused);
            }
        }
        #endregion
    }
}
