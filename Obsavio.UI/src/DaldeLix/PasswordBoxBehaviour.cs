/*
 * Attached properties that give a WPF PasswordBox a show-password flag, a strength score and
 * colour, a has-text flag, a bindable copy of the password and a generate command. Setting
 * EnableShowPassword to true subscribes the box's mouse-capture, lost-focus and password-changed
 * events, and false removes them. Each password change then updates HasText, scores the text with
 * PasswordGenerator, mirrors it into Poopword and picks a strength brush from the Themes
 * dictionary. Writes to Poopword flow back into Password only when the two differ, so they stay in
 * step without looping.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obsavio.UI.PasswordManager;

namespace DaldeLix
{
    public static class PasswordBoxBehaviour
    {
        /// <summary>
        /// Defaults to false; the callback attaches or detaches the handlers, using the same static
        /// methods both times so each removal matches its addition.
        /// </summary>
        public static readonly DependencyProperty EnableShowPasswordProperty =
            DependencyProperty.RegisterAttached("EnableShowPassword", typeof(bool), typeof(PasswordBoxBehaviour),
                new UIPropertyMetadata(false, OnEnableShowPasswordChanged));

        public static bool GetEnableShowPassword(PasswordBox pb)
        {
            return (bool)pb.GetValue(EnableShowPasswordProperty);
        }

        public static void SetEnableShowPassword(PasswordBox pb, bool value)
        {
            pb.SetValue(EnableShowPasswordProperty, value);
        }

        static void OnEnableShowPasswordChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            if (depObj is PasswordBox pb)
            {
                if ((bool)e.NewValue)
                {
                    pb.GotMouseCapture += OnShowPassword;
                    pb.LostFocus += OnShowPassword;
                    pb.PasswordChanged += OnPasswordChanged;
                }
                else
                {
                    pb.GotMouseCapture -= OnShowPassword;
                    pb.LostFocus -= OnShowPassword;
                    pb.PasswordChanged -= OnPasswordChanged;
                }
            }
        }

        /// <summary>
        /// Recomputes every derived property from the current password, in the order HasText,
        /// strength, Poopword, then colour, so the colour is chosen from the score just stored.
        /// </summary>
        private static void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            //check the sender has event
            if (sender != e.OriginalSource)
            {
                return;
            }
            if (e.OriginalSource is PasswordBox pb)
            {
                SetHasText(pb, !string.IsNullOrEmpty(pb.Password));
                SetPasswordStrength(pb, PasswordGenerator.ScorePassword(pb.Password));
                // Writing Poopword runs OnPoopwordChanged whenever the stored text differs; it
                // leaves Password alone when it already holds that text, so the caret stays put.
                SetPoopword(pb, pb.Password); 
                //set the color of the PasswordStrength Bar based on the PasswordStrength variable
                var strength = GetPasswordStrength(pb);
                // A new Themes dictionary is built on each change to look up the brush keys; "as"
                // yields null if a key holds something other than a SolidColorBrush.
                Themes themes = new Themes();
                SolidColorBrush strengthBrush = new SolidColorBrush();
                // Scores of 20 or less give red, above 20 up to 40 yellow, above 40 green; for
                // example a score of 35 gives yellow.
                if (strength <= 20)
                {
                    strengthBrush = themes["EkPasswordStrengthRedBrush"] as SolidColorBrush;
                }
                else if (strength <= 40)
                {
                    strengthBrush = themes["EkPasswordStrengthYellowBrush"] as SolidColorBrush;
                }
                else if (strength > 40)
                {
                    strengthBrush = themes["EkPasswordStrengthGreenBrush"] as SolidColorBrush;
                }
                SetPasswordStrengthColor(pb, strengthBrush);
            }
        }

        /// <summary>
        /// Shows the password when the PasswordBox itself takes mouse capture and hides it when a
        /// TextBox under it loses focus; other sources and events change nothing.
        /// </summary>
        static void OnShowPassword(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox pb)
            {
                if (e.OriginalSource is PasswordBox)
                {
                    if (e.RoutedEvent == Mouse.GotMouseCaptureEvent)
                    {
                        SetShowPassword(pb, true);
                    }
                }
                else if (e.OriginalSource is TextBox)
                {
                    if (e.RoutedEvent == FocusManager.LostFocusEvent)
                    {
                        SetShowPassword(pb, false);
                    }
                }
            }
        }

        /// <summary>
        /// Written only by OnShowPassword in this class; it starts false.
        /// </summary>
        public static readonly DependencyProperty ShowPasswordProperty =
            DependencyProperty.RegisterAttached("ShowPassword", typeof(bool), typeof(PasswordBoxBehaviour),
                new UIPropertyMetadata(false));

        public static bool GetShowPassword(PasswordBox pb)
        {
            return (bool)pb.GetValue(ShowPasswordProperty);
        }

        public static void SetShowPassword(PasswordBox pb, bool value)
        {
            pb.SetValue(ShowPasswordProperty, value);
        }

        /// <summary>
        /// Holds the last score from PasswordGenerator.ScorePassword and starts at 0.
        /// </summary>
        public static readonly DependencyProperty PasswordStrengthProperty =
            DependencyProperty.RegisterAttached("PasswordStrength", typeof(double), typeof(PasswordBoxBehaviour),
                new UIPropertyMetadata(0d));

        public static double GetPasswordStrength(PasswordBox pb)
        {
            return (double)pb.GetValue(PasswordStrengthProperty);
        }

        public static void SetPasswordStrength(PasswordBox pb, double value)
        {
            pb.SetValue(PasswordStrengthProperty, value);
        }

        /// <summary>
        /// PasswordBox.Password is not a dependency property, so this attached copy is the one that
        /// can take part in data binding.
        /// </summary>
        public static DependencyProperty PoopwordProperty = DependencyProperty.RegisterAttached("Poopword", typeof(string), typeof(PasswordBoxBehaviour), new PropertyMetadata(OnPoopwordChanged));

        /// <summary>
        /// If a binding sets Poopword to "abc" while Password is "ab", Password is overwritten;
        /// that raises PasswordChanged, which stores "abc" again, finds the values equal here and
        /// stops.
        /// </summary>
        private static void OnPoopwordChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is PasswordBox pb && pb.Password != (string)pb.GetValue(PoopwordProperty))
            {
                pb.Password = (string)pb.GetValue(PoopwordProperty);
            }
        }

        public static string GetPoopword(PasswordBox pb)
        {
            return (string)pb.GetValue(PoopwordProperty);
        }

        public static void SetPoopword(PasswordBox pb, string value)
        {
            pb.SetValue(PoopwordProperty, value);
        }

        /// <summary>
        /// The default value is one shared ClickCommand, so every PasswordBox reads the same
        /// instance. Its parameter must be the PasswordBox; other parameters do nothing. Assigning
        /// the result of GenPassword(15, true) raises PasswordChanged, so strength and HasText
        /// follow when EnableShowPassword is on.
        /// </summary>
        public static DependencyProperty GenerateCommandProperty = DependencyProperty.RegisterAttached("GenerateCommand", typeof(ICommand), typeof(PasswordBoxBehaviour), new UIPropertyMetadata(new ClickCommand<object>(parameter =>
        {
            if (parameter is PasswordBox pb)
            {
                pb.Password = PasswordGenerator.GenPassword(15, true);
            }
        })));

        /// <summary>
        /// Registered without metadata, so it reads false until the first password change sets it.
        /// </summary>
        public static DependencyProperty HasTextProperty =
            DependencyProperty.RegisterAttached("HasText", typeof(bool), typeof(PasswordBoxBehaviour));

        public static bool GetHasText(PasswordBox pb)
        {
            return (bool)pb.GetValue(HasTextProperty);
        }

        public static void SetHasText(PasswordBox pb, bool value)
        {
            pb.SetValue(HasTextProperty, value);
        }

        /// <summary>
        /// Only a getter is defined, so reads return the shared default command unless SetValue is
        /// called directly.
        /// </summary>
        public static ICommand GetGenerateCommand(PasswordBox pb)
        {
            return (ICommand) pb.GetValue(GenerateCommandProperty);
        }

        /// <summary>
        /// Registered without metadata, so it stays null until the first password change assigns a
        /// brush.
        /// </summary>
        public static DependencyProperty PasswordStrengthColorProperty =
            DependencyProperty.RegisterAttached("PasswordStrengthColor", typeof(SolidColorBrush), typeof(PasswordBoxBehaviour));

        public static SolidColorBrush GetPasswordStrengthColor(PasswordBox pb)
        {
            return (SolidColorBrush) pb.GetValue(PasswordStrengthColorProperty);
        }

        public static void SetPasswordStrengthColor(PasswordBox pb, SolidColorBrush value)
        {
            pb.SetValue(PasswordStrengthColorProperty, value);
        }
        
    }
}
