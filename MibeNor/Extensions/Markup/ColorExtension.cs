/*
 * XAML markup extension that turns a hex string into a Color, giving an empty string when no hex
 * is set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Extensions.Markup
{
	[ContentProperty("ColorHex")]
	internal class ColorExtension : IMarkupExtension
	{
		public string ColorHex { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (ColorHex == null) return "";
			return Color.FromHex(ColorHex);
		}
	}
}
