using System.Windows;
using System.Windows.Media;

namespace Obsavio.UI
{
    internal static class UiHelper
    {
        /// <summary>
        /// The first element of type T named childName below parent in the visual tree, searched
        /// depth first; null when there is none (or no parent).
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T match && child is FrameworkElement element && element.Name == childName)
                {
                    return match;
                }

                var found = FindChild<T>(child, childName);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
