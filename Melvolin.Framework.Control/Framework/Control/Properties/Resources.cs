using System.Drawing;

namespace Melvolin.Framework.Control.Properties
{
    /// <summary>
    /// The library's images. The art is not in the tree: each image is a blank placeholder of the size the
    /// designer lays it out at.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Background picture of UCyteNiaTitMain (blank placeholder).
        /// </summary>
        internal static Bitmap ssw => new Bitmap(1043, 526);
    }
}
