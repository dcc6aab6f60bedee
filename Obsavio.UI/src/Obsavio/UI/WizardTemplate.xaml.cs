/*
 * Exposes five dependency properties for the template's XAML to bind: the visibility of minimise,
 * the commands behind minimise and close, and the frame's width and height. Each CLR property only
 * wraps GetValue and SetValue. Bindings, styles and animations set the dependency property
 * directly, so any logic added to these accessors would be bypassed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Obsavio.UI
{
    /// <summary>
    /// The frame of a wizard: a title bar that drags the window, with minimise and close buttons,
    /// sized by WizardWidth and WizardHeight.
    /// </summary>
    public partial class WizardTemplate : UserControl
    {
        /// <summary>
        /// Defaults to Visible, so minimise shows unless a user of the template sets it otherwise.
        /// </summary>
        public static readonly DependencyProperty MinimizeVisibilityProperty =
            DependencyProperty.Register("MinimizeVisibility", typeof(Visibility), typeof(WizardTemplate), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// There is no default, so the command stays null until something binds or sets it.
        /// </summary>
        public static readonly DependencyProperty MinimizeCommandProperty =
            DependencyProperty.Register("MinimizeCommand", typeof(ICommand), typeof(WizardTemplate));

        public static readonly DependencyProperty CloseCommandProperty =
            DependencyProperty.Register("CloseCommand", typeof(ICommand), typeof(WizardTemplate));

        /// <summary>
        /// When this value is bound to a Width, the NaN default means WPF sizes it automatically
        /// instead of using a fixed size.
        /// </summary>
        public static readonly DependencyProperty WizardWidthProperty =
            DependencyProperty.Register("WizardWidth", typeof(double), typeof(WizardTemplate), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty WizardHeightProperty =
            DependencyProperty.Register("WizardHeight", typeof(double), typeof(WizardTemplate), new PropertyMetadata(double.NaN));

        public WizardTemplate()
        {
            // Loads the XAML part and connects its named elements; without this call the control
            // would stay empty.
            InitializeComponent();
        }

        public Visibility MinimizeVisibility
        {
            get => (Visibility)GetValue(MinimizeVisibilityProperty);
            set => SetValue(MinimizeVisibilityProperty, value);
        }

        public ICommand MinimizeCommand
        {
            get => (ICommand)GetValue(MinimizeCommandProperty);
            set => SetValue(MinimizeCommandProperty, value);
        }

        public ICommand CloseCommand
        {
            get => (ICommand)GetValue(CloseCommandProperty);
            set => SetValue(CloseCommandProperty, value);
        }

        public double WizardWidth
        {
            get => (double)GetValue(WizardWidthProperty);
            set => SetValue(WizardWidthProperty, value);
        }

        public double WizardHeight
        {
            get => (double)GetValue(WizardHeightProperty);
            set => SetValue(WizardHeightProperty, value);
        }
    }
}
