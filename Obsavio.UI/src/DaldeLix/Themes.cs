/*
 * Resource dictionary code-behind; constructing it loads the XAML resources, including brushes
 * PasswordBoxBehaviour reads by key.
 */
using System.CodeDom.Compiler;
using System.Windows.Controls;
using System.Windows;
namespace DaldeLix {
    /// <summary>
    /// Themes
    /// </summary>
    public partial class Themes : ResourceDictionary
    {

        /// <summary>
        /// Themes
        /// </summary>
        public Themes()
        {
            InitializeComponent();
        }
    }
}
