// Stand-in for the phone's screen: the visible Forms page (title, tabs, toolbar, views in tree order), the
// top popup, the pending alert or action sheet and the system prompt, as text lines. Each line knows what
// touching it does. Built on the UI thread.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using StandIn;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Maps;
using CheckBox = XLabs.Forms.Controls.CheckBox;

namespace AndroidHost
{
    class Line
    {
        public Line(string kind, string value = null, Action tap = null)
        {
            Kind = kind;
            Value = Flat(value);
            Text = kind == "busy" ? kind : kind + ": " + Value;
            Tap = tap;
        }

        public string Kind, Value, Text;
        public Action Tap;
        public Element Element;
        public string[] Keys = new string[0]; // the names a field is found by
        public string Label;                  // the label shown just before a field, the last way to find it
        public int Priority = 1;              // tap order: info window 0, the page 1, markers 2

        public static string Flat(string text) => Regex.Replace(text ?? "", @"\s*[\r\n]+\s*", " ").Trim();
    }

    class Screen
    {
        public readonly List<Line> Page = new List<Line>(), Popup = new List<Line>();
        public PopupPage TopPopup;
        public object Dialog;
        public PhonePrompt Prompt;

        public static Screen Build()
        {
            var screen = new Screen();
            var chain = new List<Page>();
            for (var p = Application.Current?.MainPage; p != null; p = (p as IPageContainer<Page>)?.CurrentPage) chain.Add(p);
            if (chain.Count > 0)
            {
                var title = chain.Where(p => !(p is NavigationPage)).Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t));
                screen.Page.Add(new Line("page", title ?? ""));
                foreach (var tabs in chain.OfType<TabbedPage>())
                    foreach (var tab in tabs.Children)
                        screen.Page.Add(new Line(tab == tabs.CurrentPage ? "tab*" : "tab", tab.Title, () => tabs.CurrentPage = tab));
                foreach (var item in chain.SelectMany(p => p.ToolbarItems))
                    screen.Page.Add(new Line("toolbar", item.Text, () => ((IMenuItemController)item).Activate()));
                if (chain.Last() is ContentPage page) Walk(page.Content, Names(page), screen.Page);
            }
            screen.TopPopup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (screen.TopPopup != null)
            {
                screen.Popup.Add(new Line("popup", screen.TopPopup.GetType().Name));
                Walk(screen.TopPopup.Content, Names(screen.TopPopup), screen.Popup);
            }
            screen.Dialog = Ui.Dialogs.FirstOrDefault();
            screen.Prompt = Phone.Prompt;
            return screen;
        }

        public IEnumerable<string> Lines()
        {
            foreach (var line in Page.Concat(Popup)) yield return line.Text;
            if (Dialog is AlertArguments alert)
                yield return Line.Flat($"alert: {alert.Title} / {alert.Message}" + string.Concat(Buttons().Select(b => $" [{b.Key}]")));
            if (Dialog is ActionSheetArguments sheet)
                yield return Line.Flat($"action sheet: {sheet.Title}" + string.Concat(Buttons().Select(b => $" [{b.Key}]")));
            if (Prompt != null) yield return Line.Flat($"prompt: {Prompt.Text} [allow] [deny]");
        }

        // The buttons of the pending dialog and what each answers.
        public List<KeyValuePair<string, Action>> Buttons()
        {
            var buttons = new List<KeyValuePair<string, Action>>();
            void Add(string text, Action answer)
            {
                if (text != null) buttons.Add(new KeyValuePair<string, Action>(text, () => { Ui.Dialogs.Remove(Dialog); answer(); }));
            }
            if (Dialog is AlertArguments alert)
            {
                Add(alert.Accept, () => alert.SetResult(true));
                Add(alert.Cancel, () => alert.SetResult(false));
            }
            if (Dialog is ActionSheetArguments sheet)
                foreach (var text in new[] { sheet.Destruction }.Concat(sheet.Buttons ?? new string[0]).Append(sheet.Cancel))
                    Add(text, () => sheet.SetResult(text));
            return buttons;
        }

        // Back on a dialog cancels it: an alert answers false, an action sheet null.
        public void Dismiss()
        {
            Ui.Dialogs.Remove(Dialog);
            if (Dialog is AlertArguments alert) alert.SetResult(false);
            if (Dialog is ActionSheetArguments sheet) sheet.SetResult(null);
        }

        // Why nothing but the dialog or prompt can be touched now, if so.
        public string Blocked() =>
            Dialog != null ? "an alert is open (tap one of its buttons or press back)" :
            Prompt != null ? "a system prompt is open (allow or deny)" : null;

        // What tapping the visible text does: an exact match first, else the first line containing it.
        public Action Find(string text, out string error)
        {
            error = null;
            if (Dialog != null)
            {
                var buttons = Buttons();
                var button = buttons.FirstOrDefault(b => b.Key == text).Value ?? buttons.FirstOrDefault(b => b.Key.Contains(text)).Value;
                if (button == null) error = Blocked();
                return button;
            }
            if (Prompt != null)
            {
                if (text == "allow" || text == "deny") return () => Prompt.Answer(text == "allow");
                error = Blocked();
                return null;
            }
            var lines = (TopPopup != null ? Popup : Page).OrderBy(l => l.Priority).ToList();
            // "TEXT #N" taps the N-th of several lines that show the same text.
            var nth = System.Text.RegularExpressions.Regex.Match(text, @"^(.*) #(\d+)$");
            if (nth.Success)
            {
                text = nth.Groups[1].Value;
                lines = lines.Where(l => l.Tap != null && (l.Value == text || l.Text.Contains(text))).Skip(int.Parse(nth.Groups[2].Value) - 1).ToList();
            }
            var hit = lines.FirstOrDefault(l => l.Tap != null && (l.Value == text || l.Text == text))
                ?? lines.FirstOrDefault(l => l.Tap != null && l.Text.Contains(text));
            if (hit != null) return hit.Tap;
            var seen = lines.FirstOrDefault(l => l.Value == text || l.Text.Contains(text));
            error = seen != null ? $"nothing happens on tapping '{seen.Text}'" : $"'{text}' is not on the screen";
            return null;
        }

        // A visible field of type T on the top popup or the page, by placeholder, title or x:Name.
        public T Field<T>(string name) where T : VisualElement
        {
            var fields = (TopPopup != null ? Popup : Page).Where(l => l.Element is T).ToList();
            return (T)(fields.FirstOrDefault(l => l.Keys.Contains(name)) ?? fields.FirstOrDefault(l => l.Label == name))?.Element;
        }

        static void Walk(Element element, Dictionary<Element, string> names, List<Line> lines)
        {
            // Only IsVisible hides an element here, so views that are scrolled off screen,
            // clipped, covered or fully transparent are still listed, unlike on a phone.
            if (element == null || element is VisualElement visual && !visual.IsVisible) return;
            string name = names.TryGetValue(element, out var n) ? n : "";
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    if (!string.IsNullOrWhiteSpace(text)) lines.Add(new Line("label", text, Tapper(label)));
                    break;
                case Entry entry:
                    var value = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text;
                    var field = string.IsNullOrEmpty(entry.Placeholder) ? name : entry.Placeholder;
                    lines.Add(new Line("entry " + field, value, Tapper(entry)) { Element = entry, Keys = new[] { entry.Placeholder, name } });
                    break;
                case Button button:
                    // A tap raises only Clicked through SendClicked; the Pressed and Released
                    // events that a touch on a phone's button also raises never fire here.
                    lines.Add(new Line("button", button.Text, button.IsEnabled ? () => ((IButtonController)button).SendClicked() : (Action)null));
                    break;
                case Switch toggle:
                    lines.Add(new Line("switch " + name, toggle.IsToggled ? "on" : "off", toggle.IsEnabled ? () => toggle.IsToggled = !toggle.IsToggled : (Action)null));
                    break;
                case CheckBox box:
                    lines.Add(new Line("checkbox " + name, box.Checked ? "[x]" : "[ ]", box.IsEnabled ? () => box.Checked = !box.Checked : (Action)null));
                    break;
                case Picker picker:
                    var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                    lines.Add(new Line("picker " + (string.IsNullOrEmpty(picker.Title) ? name : picker.Title), selected) { Element = picker, Keys = new[] { picker.Title, name } });
                    break;
                case DatePicker date:
                    lines.Add(new Line("date " + name, date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)) { Element = date, Keys = new[] { name } });
                    break;
                case Image image:
                    lines.Add(new Line("image", Source(image.Source), Tapper(image)));
                    break;
                case CachedImage image:
                    lines.Add(new Line("image", Source(image.Source), Tapper(image)));
                    break;
                case ActivityIndicator busy when busy.IsRunning:
                    lines.Add(new Line("busy"));
                    break;
                case Xam.Forms.QRCode qr:
                    lines.Add(new Line("qr", qr.Content, Tapper(qr)));
                    break;
                // Only an HtmlWebViewSource gives lines, its markup stripped to text by HtmlLines;
                // a web view loading a URL shows nothing here, and layout, styles and images are
                // lost.
                case WebView web when web.Source is HtmlWebViewSource html:
                    foreach (var line in HtmlLines(html.Html)) lines.Add(new Line("web", line));
                    break;
                case ListView list:
                    Rows(list, lines);
                    return;
                case Map map:
                    MapLines(map, lines);
                    return;
            }
            if (lines.Count > 0 && lines[lines.Count - 1].Element == element)
                lines[lines.Count - 1].Label = lines.LastOrDefault(l => l.Kind == "label")?.Value;
            foreach (var child in element.LogicalChildren.ToList()) Walk(child, names, lines);
        }

        // Each row is the item template's cell with the item as its BindingContext.
        static void Rows(ListView list, List<Line> lines)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            // Every templated row is listed, not only the rows a phone would have scrolled into
            // view.
            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                int index = i;
                var texts = new List<string>();
                if (cell is TextCell textCell) texts.AddRange(new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrEmpty(t)));
                if (cell is ViewCell viewCell)
                {
                    var inner = new List<Line>();
                    Walk(viewCell.View, new Dictionary<Element, string>(), inner);
                    texts.AddRange(inner.Where(l => l.Kind == "label").Select(l => l.Value));
                }
                lines.Add(new Line("row " + (i + 1), string.Join(" | ", texts), () => list.NotifyRowTapped(index, cell)));
            }
        }

        static void MapLines(Map map, List<Line> lines)
        {
            var native = Ui.MapOf(map);
            if (native == null) return;
            string F(double d) => d.ToString("0.######", CultureInfo.InvariantCulture);
            var centre = native.CameraPosition.Target;
            lines.Add(new Line("map centre", F(centre.Latitude) + ", " + F(centre.Longitude)));
            foreach (var marker in native.Markers.ToList())
                lines.Add(new Line("marker", marker.Title, () => native.ClickMarker(marker)) { Priority = 2 });
            if (native.InfoWindowMarker != null)
                lines.Add(new Line("info window", native.InfoWindowText, native.ClickInfoWindow) { Priority = 0 });
        }

        // A tap goes to the view's own tap gesture, else to the nearest ancestor's.
        static Action Tapper(Element element)
        {
            // Only the first TapGestureRecognizer on a view is used, and a single tap fires it
            // even when NumberOfTapsRequired asks for more, unlike Forms on a phone.
            for (; element != null && !(element is Page); element = element.Parent)
                if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
                    return view.IsEnabled ? () => tap.SendTapped(view) : (Action)null;
            return null;
        }

        static string Source(ImageSource source) =>
            source is FileImageSource file ? file.File : source is UriImageSource uri ? uri.Uri?.ToString() : source?.ToString() ?? "";

        static IEnumerable<string> HtmlLines(string html)
        {
            html = Regex.Replace(html ?? "", @"<(script|style|head)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"<(br|/?p|/?div|/?h\d|/?li|/?tr|/?ul|/?ol|/?table)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            html = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            return html.Split('\n').Select(l => l.Trim()).Where(l => l != "");
        }

        // x:Name of each named element: XamlG makes a generated field per name.
        static Dictionary<Element, string> Names(Page page)
        {
            var names = new Dictionary<Element, string>();
            for (var type = page.GetType(); type != null && type != typeof(Page); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsDefined(typeof(GeneratedCodeAttribute), false) && field.GetValue(page) is Element element)
                        names.TryAdd(element, field.Name);
            return names;
        }
    }
}
