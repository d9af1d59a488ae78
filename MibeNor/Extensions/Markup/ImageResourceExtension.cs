/*
 * XAML markup extension that loads an image source from a file name, or yields null when none is
 * given.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Extensions.Markup
{
	[ContentProperty("Source")]
	internal class ImageResourceExtension : IMarkupExtension
	{
		public string Source { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Source == null) return null;
			return ImageSource.FromFile(Source);
		}
	}
}
