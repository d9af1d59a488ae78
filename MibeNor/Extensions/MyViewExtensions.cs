/*
 * Forces a view to re-measure by finding VisualElement's InvalidateMeasure method through
 * reflection and invoking it on the view. A null view or a method that is not found is ignored.
 */
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace MibeNor.Extensions
{
	internal static class MyViewExtensions
	{
		public static void InvalidateSize(this View view)
		{
			if (view == null) return;
			var type = typeof(VisualElement);
			var method = type.GetTypeInfo().DeclaredMethods.FirstOrDefault(m => m.Name == "InvalidateMeasure");
			method?.Invoke(view, null);
		}
	}
}
