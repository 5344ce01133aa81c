/*
 * The remote-control page's images. The art is missing: each is a blank placeholder bitmap.
 */
using System.Drawing;

namespace DraneVio.Properties
{
    internal static class Resources
    {
        internal static Bitmap imageNotFound => new Bitmap(64, 100);
        internal static Bitmap orionarrowup => new Bitmap(64, 30);
        internal static Bitmap orionarrowdown => new Bitmap(64, 30);
    }
}
