/*
 * User control hosting a Wizard element and wiring window actions to it. A host calls
 * InitializeMouseHandlers to supply close, optional minimize and optional drag behaviour; on load
 * the wizard is sized from the control's own width and height.
 */
using Obsavio.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DaldeLix
{
    /// <summary>
    /// Interaction logic for WizardControl.xaml
    /// </summary>
    public partial class WizardControl : UserControl
    {
        public WizardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null minimizeAction hides the minimize button instead of binding a command; a null
        /// drag handler attaches nothing.
        /// </summary>
        public void InitializeMouseHandlers(Action closeAction, Action minimizeAction, MouseButtonEventHandler clickAndDragHandler)
        {
            if (minimizeAction == null)
            {
                Wizard.MinimizeVisibility = Visibility.Hidden;
            }
            else
            {
                Wizard.MinimizeCommand = new ClickCommand(minimizeAction);
            }
            if (clickAndDragHandler != null)
            {
                Wizard.TitleBar.MouseDown += clickAndDragHandler;
            }
            Wizard.CloseCommand = new ClickCommand(closeAction);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Wizard.WizardWidth = this.Width;
            // Keeps 160 units of height back from the wizard; for example a control 600 high gives
            // the wizard 440.
            Wizard.WizardHeight = this.Height - 160;
        }
    }
}
