// Stand-in for Xamarin.Forms.Platform.Android: FormsAppCompatActivity (LoadApplication, back button,
// alerts and action sheets kept pending until the phone answers, Appearing/Disappearing as pages become or
// stop being visible), the renderers the app derives from, ElementChangedEventArgs and ColorExtensions.
// When an element is shown, the renderer registered for it with [assembly: ExportRenderer] is created once
// and attached, so its OnElementChanged runs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using Rg.Plugins.Popup.Pages;
using StandIn;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;
using AWebView = Android.Webkit.WebView;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
            if (ToolbarResource != 0) SetContentView(ToolbarResource);
            PlatformPages.Attach(this, application);
        }

        public override void OnBackPressed()
        {
            if (application?.MainPage != null && application.MainPage.SendBackButtonPressed()) return;
            base.OnBackPressed();
        }
    }

    // What the platform does with the app's pages.
    static class PlatformPages
    {
        static readonly List<Page> appeared = new List<Page>();
        static readonly HashSet<Element> hooked = new HashSet<Element>();
        static Context activity;
        static bool subscribed;

        public static void Attach(Context context, Application app)
        {
            activity = context;
            if (!subscribed)
            {
                subscribed = true;
                MessagingCenter.Subscribe<Page, AlertArguments>(Ui.Dialogs, Page.AlertSignalName, (p, a) => Ui.Post(() => Ui.Dialogs.Add(a)));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(Ui.Dialogs, Page.ActionSheetSignalName, (p, a) => Ui.Post(() => Ui.Dialogs.Add(a)));
            }
            app.PageAppearing += (s, page) =>
            {
                Hook(page);
                Realize(page);
                if (page is PopupPage && hooked.Add(page)) page.DescendantAdded += (o, e) => { Hook(e.Element); Realize(e.Element); };
            };
            app.DescendantAdded += (s, e) =>
            {
                Hook(e.Element);
                var page = e.Element.Parent;
                while (page != null && !(page is Page)) page = page.Parent;
                if (!(e.Element is Page) && appeared.Contains(page)) Realize(e.Element);
            };
            app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) Ui.Post(Sync); };
            Hook(app);
            Ui.Post(() => { app.SendStart(); Sync(); });
        }

        // Pages get Appearing when they become visible and Disappearing when they stop being so.
        static void Sync()
        {
            var visible = new List<Page>();
            for (var p = Application.Current?.MainPage; p != null; p = (p as IPageContainer<Page>)?.CurrentPage) visible.Add(p);
            for (int i = appeared.Count - 1; i >= 0; i--)
            {
                var page = appeared[i];
                if (visible.Contains(page)) continue;
                appeared.RemoveAt(i);
                page.SendDisappearing();
            }
            foreach (var page in visible.Where(p => !appeared.Contains(p)))
            {
                appeared.Add(page);
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }

        // Listens to what a renderer listens to: navigation, tab changes, scroll requests.
        static void Hook(Element root)
        {
            foreach (var e in new[] { root }.Concat(root.Descendants()))
            {
                if (e is Page page) page.IsPlatformEnabled = true;
                if (!(e is NavigationPage || e is TabbedPage || e is ScrollView) || !hooked.Add(e)) continue;
                if (e is INavigationPageController nav)
                {
                    nav.PushRequested += (s, a) => Ui.Post(Sync);
                    nav.PopRequested += (s, a) => Ui.Post(Sync);
                    nav.PopToRootRequested += (s, a) => Ui.Post(Sync);
                    nav.RemovePageRequested += (s, a) => Ui.Post(Sync);
                    nav.InsertPageBeforeRequested += (s, a) => Ui.Post(Sync);
                }
                if (e is TabbedPage tabs) tabs.CurrentPageChanged += (s, a) => Ui.Post(Sync);
                // ScrollToAsync finishes at once without any scrolling, and the ScrollView's
                // ScrollX and ScrollY stay as they were, while the Xamarin.Forms renderer scrolls
                // the native view and updates the position before reporting the end.
                if (e is IScrollViewController scroll) scroll.ScrollToRequested += (s, a) => scroll.SendScrollFinished();
            }
        }

        // Creates the registered renderer of each element under root (nested pages get theirs when shown).
        static void Realize(Element root)
        {
            if (root is VisualElement element && !Ui.Renderers.ContainsKey(element))
            {
                element.FocusChangeRequested += (s, a) => { Ui.SetFocus(element, a.Focus); a.Result = true; };
                var type = Registrar.Registered.GetHandlerType(element.GetType());
                // An element whose type has no registered renderer gets null and no native view,
                // while Xamarin.Forms registers built-in renderers for its own views, so on a
                // device each one gets a renderer.
                var renderer = type != null && typeof(IVisualElementRenderer).IsAssignableFrom(type) ? Activator.CreateInstance(type, activity) : null;
                Ui.Renderers[element] = renderer;
                (renderer as IVisualElementRenderer)?.SetElement(element);
            }
            foreach (var child in root.LogicalChildren.ToList())
                if (!(child is Page)) Realize(child);
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : AViewGroup, IVisualElementRenderer
        where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context) { }

        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }
        protected bool AutoPackage { get; set; } = true;

        VisualElement IVisualElementRenderer.Element => Element;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(old, Element));
        }

        // Creates the native control for the first element.
        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            // In this stub the base method creates and adds the native control, so an override
            // finds Control set after calling base (MapRenderer relies on this), while in
            // Xamarin.Forms the renderers create it themselves with SetNativeControl.
            if (e.NewElement == null || Control != null) return;
            Control = CreateNativeControl();
            AddView(Control);
        }

        protected abstract TNativeView CreateNativeControl();
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context) { }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context) { }
        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(Context context) : base(context) { }
        protected override TextView CreateNativeControl() => new TextView(Context);
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context) { }
        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context) { }
        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    public class WebViewRenderer : ViewRenderer<WebView, AWebView>
    {
        public WebViewRenderer(Context context) : base(context) { }
        protected override AWebView CreateNativeControl() => new AWebView(Context);
    }

    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) =>
            new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
    }
}
