/*
 * A WPF user control with a title, a subtitle and a right-hand button, whose text, fonts, brushes,
 * button style, content, enabled state and command are dependency properties meant for XAML
 * binding. The password members reach into the applied control template by name: "SubTitle" is
 * read as a PasswordBox, "SubTitleAlt" as a TextBlock and "Title" as a TextBlock. A named part
 * that is missing or of another type is skipped. These members need a template set on the control,
 * because they call FindName on Template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Obsavio.UI.PasswordManager
{
    public class SubTitleBlock : UserControl
    {
        /// <summary>
        /// None of these registrations gives metadata, so each property defaults to its type's
        /// default: TextAlignment.Left, TextTrimming.None, null strings, brushes, style and
        /// command, 0 font sizes, and false for RhButtonIsEnabled.
        /// </summary>
        public static readonly DependencyProperty TextAlignProperty =
           DependencyProperty.Register("TextAlign", typeof(TextAlignment), typeof(SubTitleBlock));

        public static readonly DependencyProperty TextTrimProperty =
            DependencyProperty.Register("TextTrim", typeof(TextTrimming), typeof(SubTitleBlock));

        public static readonly DependencyProperty TitleTextProperty =
            DependencyProperty.Register("TitleText", typeof(string), typeof(SubTitleBlock));

        public static readonly DependencyProperty TitleFontSizeProperty =
           DependencyProperty.Register("TitleFontSize", typeof(int), typeof(SubTitleBlock));

        public static readonly DependencyProperty SubTitleTextProperty =
            DependencyProperty.Register("SubTitleText", typeof(string), typeof(SubTitleBlock));

        public static readonly DependencyProperty SubTitleFontSizeProperty =
           DependencyProperty.Register("SubTitleFontSize", typeof(int), typeof(SubTitleBlock));

        public static readonly DependencyProperty TitleForegroundProperty =
            DependencyProperty.Register("TitleForeground", typeof(SolidColorBrush), typeof(SubTitleBlock));

        public static readonly DependencyProperty SubTitleForegroundProperty =
           DependencyProperty.Register("SubTitleForeground", typeof(SolidColorBrush), typeof(SubTitleBlock));

        public static readonly DependencyProperty RhButtonStyleProperty =
            DependencyProperty.Register("RhButtonStyle", typeof(Style), typeof(SubTitleBlock));

        public static readonly DependencyProperty RhButtonContentProperty =
            DependencyProperty.Register("RhButtonContent", typeof(object), typeof(SubTitleBlock));

        public static readonly DependencyProperty RhButtonFontSizeProperty =
            DependencyProperty.Register("RhButtonFontSize", typeof(int), typeof(SubTitleBlock));

        public static readonly DependencyProperty RhButtonIsEnabledProperty =
            DependencyProperty.Register("RhButtonIsEnabled", typeof(bool), typeof(SubTitleBlock));

        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.Register("ButtonCommand", typeof(ICommand), typeof(SubTitleBlock));

        #region Properties
        /// <summary>
        /// Each wrapper only forwards to SetValue or GetValue. Bindings and styles set the
        /// dependency property directly without going through these setters, so logic added to a
        /// setter would not run for them.
        /// </summary>
        public TextAlignment TextAlign
        {
            set
            {
                SetValue(TextAlignProperty, value);
            }
            get
            {
                return (TextAlignment)GetValue(TextAlignProperty);
            }
        }

        public TextTrimming TextTrim
        {
            set
            {
                SetValue(TextTrimProperty, value);
            }
            get
            {
                return (TextTrimming)GetValue(TextTrimProperty);
            }
        }

        public string TitleText
        {
            set
            {
                SetValue(TitleTextProperty, value);
            }
            get
            {
                return (string)GetValue(TitleTextProperty);
            }
        }

        public int TitleFontSize
        {
            set
            {
                SetValue(TitleFontSizeProperty, value);
            }
            get
            {
                return (int)GetValue(TitleFontSizeProperty);
            }
        }

        public string SubTitleText
        {
            set
            {
                SetValue(SubTitleTextProperty, value);
            }
            get
            {
                return (string)GetValue(SubTitleTextProperty);
            }
        }

        public int SubTitleFontSize
        {
            set
            {
                SetValue(SubTitleFontSizeProperty, value);
            }
            get
            {
                return (int)GetValue(SubTitleFontSizeProperty);
            }
        }

        public SolidColorBrush TitleForeground
        {
            set
            {
                SetValue(TitleForegroundProperty, value);
            }
            get
            {
                return (SolidColorBrush)GetValue(TitleForegroundProperty);
            }
        }

        public SolidColorBrush SubTitleForeground
        {
            set
            {
                SetValue(SubTitleForegroundProperty, value);
            }
            get
            {
                return (SolidColorBrush)GetValue(SubTitleForegroundProperty);
            }
        }

        public Style RhButtonStyle
        {
            set
            {
                SetValue(RhButtonStyleProperty, value);
            }
            get
            {
                return (Style)GetValue(RhButtonStyleProperty);
            }
        }

        public object RhButtonContent
        {
            set
            {
                SetValue(RhButtonContentProperty, value);
            }
            get
            {
                return GetValue(RhButtonContentProperty);
            }
        }

        public int RhButtonFontSize
        {
            set
            {
                SetValue(RhButtonFontSizeProperty, value);
            }
            get
            {
                return (int)GetValue(RhButtonFontSizeProperty);
            }
        }

        public Boolean RhButtonIsEnabled
        {
            set
            {
                SetValue(RhButtonIsEnabledProperty, value);
            }
            get
            {
                return (Boolean)GetValue(RhButtonIsEnabledProperty);
            }
        }

        public ICommand ButtonCommand
        {
            set
            {
                SetValue(ButtonCommandProperty, value);
            }
            get
            {
                return (ICommand)GetValue(ButtonCommandProperty);
            }
        }

        /// <summary>
        /// Returns the template element named "SubTitle" itself, not its text, typed as object, or
        /// null when there is no such part. A command bound to the button can take it as its
        /// parameter.
        /// </summary>
        public object RhButtonCommandParameter
        {
            get
            {
                return this.Template.FindName("SubTitle", this);
            }
        }

        public string Password {

            get
            {
                // Gives back an empty string, not null, when the "SubTitle" part is absent or is
                // not a PasswordBox.
                if (this.Template.FindName("SubTitle", this) is PasswordBox sb)
                {
                    return sb.Password;
                }

                return "";
            }

            set
            {
                // Writes the same value to the masked PasswordBox and to the plain "SubTitleAlt"
                // TextBlock. Whichever of the two is visible then shows the same password.
                if (this.Template.FindName("SubTitle", this) is PasswordBox sb)
                {
                    sb.Password = value;
                }

                if (this.Template.FindName("SubTitleAlt", this) is TextBlock tb)
                {
                    tb.Text = value;
                }
            }

        }
        #endregion

        /// <summary>
        /// Returns the display to the masked state: the PasswordBox becomes visible and the
        /// TextBlock becomes Hidden, which keeps its layout space rather than collapsing.
        /// </summary>
        public void Reset()
        {
            if (this.Template.FindName("SubTitle", this) is PasswordBox sb)
            {
                sb.Visibility = Visibility.Visible;
            }

            if (this.Template.FindName("SubTitleAlt", this) is TextBlock tb)
            {
                tb.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only stores the delegate in the Tag of the "Title" TextBlock. This class never calls it,
        /// so whatever reads that Tag decides when it runs and which callback it receives.
        /// </summary>
        public void CanShowPassword(Action<Action> canShow) {
            if (this.Template.FindName("Title", this) is TextBlock title)
            {
                title.Tag = canShow;
            }
        }
    }
}
