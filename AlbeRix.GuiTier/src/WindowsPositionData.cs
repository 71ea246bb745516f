/*
 * Keeps the main form's location and size in the current user's registry under a key per product
 * version, as invariant-culture text; Save creates that key path when it is absent, and Load reads
 * it back with empty fallbacks.
 */
using SellaTo.Engine;
using System.Drawing;
using Microsoft.Win32;

namespace AlbeRix.GuiTier
{
    public class WindowsPositionData
    {
        public Point MainFrmLocation { get; set; }
        public Size MainFrmSize { get; set; }

        public void Load()
        {
            using (var parentKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Soltenia\" + SolteniaEngine.ProductVersion, true))
            {
                // If the key is missing, parentKey is null, and a missing value is converted from
                // null; both cases end in an exception inside these blocks, so each property falls
                // back to empty on its own.
                try
                {
                    MainFrmLocation = (Point)new PointConverter().ConvertFromInvariantString(parentKey.GetValue("MainFrmLocation") as string);
                }
                catch
                {
                    MainFrmLocation = Point.Empty;
                }
                try
                {
                    MainFrmSize = (Size)new SizeConverter().ConvertFromInvariantString(parentKey.GetValue("MainFrmSize") as string);
                }
                catch
                {
                    MainFrmSize = Size.Empty;
                }
            }
        }
        public void Save()
        {
            // Opening or creating one level at a time builds the same path that Load reads,
            // SOFTWARE\Soltenia plus the product version.
            using (var parentKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Soltenia", true) ?? Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Soltenia"))
            using (var childKey = parentKey.OpenSubKey(SolteniaEngine.ProductVersion, true) ?? parentKey.CreateSubKey(SolteniaEngine.ProductVersion))
            {
                childKey.SetValue("MainFrmLocation", new PointConverter().ConvertToInvariantString(MainFrmLocation));
                childKey.SetValue("MainFrmSize", new SizeConverter().ConvertToInvariantString(MainFrmSize));
            }
        }
    }
}
