namespace Obsavio.Utilities
{
    /// <summary>
    /// Current accepted set of Browser Applications
    /// </summary>
    public enum BrowserApplication
    {
        /// <summary>
        /// Members are numbered implicitly, so inserting one renumbers those after it.
        /// </summary>
        Chrome,
        Safari,
        Firefox,
        /// <summary>
        /// Represents legacy Windows Edge (i.e. Not the Chromium Edge)
        /// </summary>
        Edge,
        EdgeChrome,
        Opera,
        InternetExplorer,
        Brave,
        Vivaldi,
        Unknown
    }
}
