/*
 * Loads the privacy policy page's HTML once, at construction, from a resource embedded in this
 * assembly, and exposes it through Html.
 */
using System.IO;
using System.Reflection;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    class PrivacyPolicyPageViewModel : BaseViewModel
    {
        string _html;
        public string Html
        {
            get => _html;
            private set
            {
                if (string.Equals(_html, value, System.StringComparison.Ordinal)) return;
                _html = value;
                InvokeUiMethod(Prop.Html);
            }
        }

        public PrivacyPolicyPageViewModel() : base(AppStrings.PrivacyPolicy)
        {
            LoadHtml();
        }

        void LoadHtml()
        {
            var assembly = typeof(PrivacyPolicyPageViewModel).GetTypeInfo().Assembly;
            // The resource is looked up by its full manifest name. If no resource has that name,
            // the stream is null and Html stays unset.
            var stream = assembly.GetManifestResourceStream("MibeNor.Resources.TermsAndConditions.html");
            if (stream == null) return;

            string html;
            // Disposing the reader also closes the resource stream.
            using (var reader = new StreamReader(stream)) { html = reader.ReadToEnd(); }
            Html = html;
        }
    }
}
