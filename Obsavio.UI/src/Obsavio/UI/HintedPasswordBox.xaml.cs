/*
 * User control wrapping a PasswordBox named passwordBox with a hint and a drawn caret. Its helpers
 * look up a TextBox named CaretAlign, whose text PasswordBoxMonitor fills with one bullet per
 * character, and a Border named Caret positioned on a Canvas. CaretIndex is a plain property kept
 * current by PasswordBoxMonitor's key handling. SetCaretToCorrectPosition copies that index into
 * CaretAlign, reads the matching character rectangle and moves the Caret there. Focus changes show
 * or hide the caret, and load and unload attach and detach its handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obsavio.UI
{
    /// <summary>
    /// Interaction logic for HintedPasswordBox.xaml
    /// </summary>
    public partial class HintedPasswordBox : UserControl
    {
        #region Public Properties

        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Not bindable and raises no change notification; PasswordBoxMonitor.KeyDown adjusts it
        /// and SetCaretToCorrectPosition reads it.
        /// </summary>
        public int CaretIndex { get; set; }

        public HintedPasswordBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes go straight to the inner PasswordBox, so a write raises its
        /// PasswordChanged and, through it, TextChanged.
        /// </summary>
        public string Password
        {
            get => passwordBox.Password;
            set => passwordBox.Password = value;
        }

        public static readonly DependencyProperty PasswordBoxPaddingProperty =
            DependencyProperty.Register("PasswordBoxPadding", typeof(Thickness), typeof(HintedPasswordBox),
                new PropertyMetadata(new Thickness(0)));

        public Thickness PasswordBoxPadding
        {
            get => (Thickness)GetValue(PasswordBoxPaddingProperty);
            set => SetValue(PasswordBoxPaddingProperty, value);
        }

        public static readonly DependencyProperty HintProperty =
            DependencyProperty.Register("Hint", typeof(string), typeof(HintedPasswordBox), new PropertyMetadata("Password"));

        public string Hint
        {
            get => (string)GetValue(HintProperty);
            set => SetValue(HintProperty, value);
        }

        public static readonly DependencyProperty CaretHeightProperty =
            DependencyProperty.Register("CaretHeight", typeof(double), typeof(HintedPasswordBox),
                new UIPropertyMetadata(30d));

        public double CaretHeight
        {
            get => (double)GetValue(CaretHeightProperty);
            set => SetValue(CaretHeightProperty, value);
        }
        #endregion

        /// <summary>
        /// Forwards focus from the wrapper to the inner box so the editable field receives keyboard
        /// input.
        /// </summary>
        private void HintedPasswordBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            passwordBox.Focus();
        }

        /// <summary>
        /// Re-raises the inner PasswordChanged as TextChanged with null event args, so handlers
        /// must not read the args.
        /// </summary>
        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            TextChanged?.Invoke(sender, null);
        }

        /// <summary>
        /// The sender is the inner PasswordBox, and its template is searched for the Caret border.
        /// </summary>
        public void CustomTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var caret = UiHelper.FindChild<Border>(sender as DependencyObject, "Caret");
            caret.Visibility = Visibility.Hidden;
        }

        public void CustomTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var caret = UiHelper.FindChild<Border>(sender as DependencyObject, "Caret");
            caret.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Handles CaretAlign.TextChanged; the TextBox's parent is passed so the search for
        /// CaretAlign and Caret starts above it.
        /// </summary>
        public void CustomTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            SetCaretToCorrectPosition((sender as FrameworkElement)?.Parent);
        }

        /// <summary>
        /// Accepts either the inner PasswordBox, whose Parent is the HintedPasswordBox, or an
        /// element inside its template, whose Parent is a Border whose TemplatedParent is that
        /// PasswordBox; the second lookup climbs that chain.
        /// </summary>
        public static void SetCaretToCorrectPosition(DependencyObject sender)
        {
            var textBox = UiHelper.FindChild<TextBox>(sender, "CaretAlign");
            var parent = (sender as FrameworkElement)?.Parent as HintedPasswordBox;
            if (parent == null)
            {
                parent = ((((sender as FrameworkElement)?.Parent as Border)?.TemplatedParent) as PasswordBox)?.Parent as HintedPasswordBox;
            }
            if (parent != null)
            {
                textBox.CaretIndex = parent.CaretIndex;
            }

            // Before layout the rectangle can be Rect.Empty, whose coordinates are infinite, so
            // such coordinates leave the caret where it was.
            var rect = textBox.GetRectFromCharacterIndex(textBox.CaretIndex);
            var pos = rect.Location;
            var caret = UiHelper.FindChild<Border>(sender, "Caret");
            if (!double.IsInfinity(pos.X))
            {
                Canvas.SetLeft(caret, pos.X);
            }

            if (!double.IsInfinity(pos.Y))
            {
                Canvas.SetTop(caret, pos.Y);
            }

            // A caret at or past CaretAlign's rendered width is hidden, for example X = 200 in a
            // box 180 wide; any position inside the box shows it.
            if (pos.X >= textBox.ActualWidth)
            {
                caret.Visibility = Visibility.Hidden;
            }

            if (pos.X < textBox.ActualWidth)
            {
                caret.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Focus handlers are added on each load and removed on unload, so repeated load and unload
        /// do not stack them. Without a CaretAlign TextBox the caret setup is skipped.
        /// </summary>
        private void PasswordBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            passwordBox.GotFocus += CustomTextBox_GotFocus;
            passwordBox.LostFocus += CustomTextBox_LostFocus;
            var textBox = UiHelper.FindChild<TextBox>(sender as DependencyObject, "CaretAlign");
            if (textBox == null)
            {
                return;
            }

            textBox.TextChanged += CustomTextBox_SelectionChanged;
            // Positions the caret, then hides it until the box receives focus.
            SetCaretToCorrectPosition(sender as DependencyObject);
            var caret = UiHelper.FindChild<Border>(sender as DependencyObject, "Caret");
            caret.Visibility = Visibility.Hidden;
        }

        private void PasswordBox_OnUnloaded(object sender, RoutedEventArgs e)
        {
            passwordBox.GotFocus -= CustomTextBox_GotFocus;
            passwordBox.LostFocus -= CustomTextBox_LostFocus;
            var textBox = UiHelper.FindChild<TextBox>(sender as DependencyObject, "CaretAlign");
            if (textBox == null)
            {
                return;
            }
            textBox.TextChanged -= CustomTextBox_SelectionChanged;
        }
    }
}
