namespace Vision.Forms.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The project's own images, read by name from Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager m_oManager = new ResourceManager(typeof(Resources));

        /// <summary>
        /// Expansion indicator of a collapsed panel.
        /// </summary>
        internal static Bitmap Show
        {
            get { return (Bitmap)m_oManager.GetObject("Show"); }
        }

        /// <summary>
        /// Expansion indicator of an expanded panel.
        /// </summary>
        internal static Bitmap Hide
        {
            get { return (Bitmap)m_oManager.GetObject("Hide"); }
        }
    }
}
