/*
 * User control for a banner whose visibility and content are dependency properties mirrored onto
 * the control's own Visibility and Content. The CLR setters go through the Dispatcher, so callers
 * on any thread can set them. The change callbacks then copy each new value across, which lets the
 * banner hide itself and display whatever content it was given.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obsavio.UI
{
    /// <summary>
    /// Interaction logic for FeedbackBanner.xaml
    /// Implementation of banner control
    /// </summary>
    public partial class FeedbackBanner : UserControl
    {
        #region Public Properties

        public static readonly DependencyProperty BannerVisibilityProperty =
            DependencyProperty.Register("BannerVisibility", typeof(Visibility), typeof(FeedbackBanner),
                new PropertyMetadata(Visibility.Visible, BannerVisibilityChanged));

        public Visibility BannerVisibility
        {
            get => (Visibility)GetValue(BannerVisibilityProperty);
            set
            {
                // Dispatcher.Invoke blocks the calling thread until the UI thread has run the set;
                // called from the UI thread, it runs at once.
                Dispatcher.Invoke(() =>
                {
                    SetValue(BannerVisibilityProperty, value);
                });
            }
        }

        /// <summary>
        /// Runs only when the value actually changes, copying it onto the control's own Visibility.
        /// </summary>
        private static void BannerVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FeedbackBanner).Visibility = (Visibility)e.NewValue;
        }

        public static readonly DependencyProperty BannerContentProperty =
            DependencyProperty.Register("BannerContent", typeof(object), typeof(FeedbackBanner),
                new PropertyMetadata("WPF Error ocurred, you're not supposed to be here...", BannerContentChanged));

        public object BannerContent
        {
            get => GetValue(BannerContentProperty);
            set
            {
                Dispatcher.Invoke(() => {
                    SetValue(BannerContentProperty, value);
                });
            }
        }

        /// <summary>
        /// Copies each new BannerContent into the control's Content, replacing whatever the control
        /// showed before.
        /// </summary>
        private static void BannerContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FeedbackBanner).Content = e.NewValue;
        }

        #endregion

        public FeedbackBanner()
        {
            InitializeComponent();
        }
    }
}
