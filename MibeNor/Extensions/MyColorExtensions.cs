/*
 * Treats a color as dark when its RGB components sum below 1.5.
 */
using Xamarin.Forms;

namespace MibeNor.Extensions
{
	internal static class MyColorExtensions
	{
		public static bool IsDarkColor(this Color c)
		{
			return c.R + c.G + c.B < 1.5;
		}
	}
}
