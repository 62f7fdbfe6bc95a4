/*
 * Converts colors to and from integers packed as 0xRRGGBB.
 */
using System.Drawing;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    public class ColorSet
    {
        public static uint ColorToUInt(Color color)
        {
            // Alpha is dropped.
            return (((uint)color.R << 16) | ((uint)color.G << 8) | (color.B));
        }

        public static Color UIntToColor(int colorInt)
        {
            // Only the low 24 bits are read and alpha is forced to 255, so 0x00FF8000 gives R=255,
            // G=128, B=0.
            return Color.FromArgb(255, (byte)(colorInt >> 16), (byte)(colorInt >> 8), (byte)(colorInt));
        }

    }
}
