/*
 * An editable combo box that draws its own caret, a Border named "Caret" in its template, and
 * moves it with Canvas offsets to follow the text caret of PART_EditableTextBox. The placeholder
 * "Security Question" is put in when focus leaves an empty box and removed when focus returns.
 * Focus events show or hide the caret. Load, selection and key events reposition it.
 */
using System.Windows;
using System.Windows.Controls;
namespace Obsavio.UI.Themes
{
    public class EkSecurityComboBox : ComboBox
    {
        public EkSecurityComboBox()
        {
            LostFocus += CustomTextBox_LostFocus;
            GotFocus += CustomTextBox_GotFocus;
            SelectionChanged += CustomTextBox_SelectionChanged;
            // KeyEventArgs and SelectionChangedEventArgs both derive from RoutedEventArgs, so one
            // handler serves key presses, key releases and selection changes.
            KeyDown += CustomTextBox_SelectionChanged;
            KeyUp += CustomTextBox_SelectionChanged;
            Loaded += (sender, args) => SetCaretPosition(sender);
        }

        public static readonly DependencyProperty CaretHeightProperty = DependencyProperty.Register("CaretHeight", typeof(double), typeof(EkSecurityComboBox), new UIPropertyMetadata(30d));
        public double CaretHeight
        {
            get { return (double)GetValue(CaretHeightProperty); }
            set { SetValue(CaretHeightProperty, value); }
        }

        public void CustomTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var caret = UiHelper.FindChild<Border>(sender as DependencyObject, "Caret");
            caret.Visibility = Visibility.Hidden;
            if(Text == "")
            {
                Text = "Security Question";
            }
        }

        public void CustomTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var caret = UiHelper.FindChild<Border>(sender as DependencyObject, "Caret");
            caret.Visibility = Visibility.Visible;
            // Only the exact placeholder text is cleared, so a user who typed that same phrase
            // loses it on the next focus.
            if(Text == "Security Question")
            {
                Text = "";
            }
        }

        public void CustomTextBox_SelectionChanged(object sender, RoutedEventArgs e) => SetCaretPosition(sender);

        private void SetCaretPosition(object sender)
        {
            var textBox = UiHelper.FindChild<TextBox>(sender as DependencyObject, "PART_EditableTextBox");
            if (textBox == null) return;

            var caretLocation = textBox.GetRectFromCharacterIndex(textBox.CaretIndex).Location;
            var customCaret = UiHelper.FindChild<Border>(sender as DependencyObject, "Caret");

            // Infinite coordinates mean no usable rectangle came back for the caret index.
            // Skipping them leaves the caret at its previous Canvas position.
            if (!double.IsInfinity(caretLocation.X)) Canvas.SetLeft(customCaret, caretLocation.X);
            if (!double.IsInfinity(caretLocation.Y)) Canvas.SetTop(customCaret, caretLocation.Y);

            customCaret.Height = CaretHeight;
            customCaret.Width = 1.6;
        }
    }
}
