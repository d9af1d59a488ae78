// Stand-in for Android.Views (View, ViewGroup, LayoutInflater, GravityFlags, ViewStates) and
// Android.Util.ComplexUnitType. Views form a real tree; LayoutInflater builds one from the app's layout
// XML (Resources/layout/<name>.xml or .axml next to the program), naming layouts and ids through the
// app's generated Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Android.Views
{
    public partial class View
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; } = -1; // View.NO_ID
        public ViewStates Visibility { get; set; } = ViewStates.Visible;
        public Drawable Background { get; set; }

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : new Drawable(resid);
        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        // Searches this view and its children.
        public View FindViewById(int id) => Find(id);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        /// <summary>
        /// Unlike Android, which gives null for a search on View.NO_ID, a search for -1 here
        /// matches the first view whose Id was never set.
        /// </summary>
        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public partial class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public IReadOnlyList<View> Children => children;

        /// <summary>
        /// Android throws IllegalStateException when the child already has a parent; this stub adds
        /// it without that check and keeps no parent link.
        /// </summary>
        public void AddView(View child) => children.Add(child);

        internal override View Find(int id) => Id == id ? this : children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 0x01,
        CenterVertical = 0x10,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public partial class LayoutInflater
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

        // With a root the new views are added to it and the root is returned (attachToRoot).
        public View Inflate(int resource, ViewGroup root)
        {
            Type resourceClass = null;
            string file = null;
            foreach (var (type, name) in FindLayouts(resource))
            {
                file = FindFile(name);
                resourceClass = type;
                if (file != null) break;
            }
            if (file == null)
                throw new FileNotFoundException("No layout file for resource 0x" + resource.ToString("x") + " in " + LayoutDir);
            var view = Build(XDocument.Load(file).Root, resourceClass);
            if (root == null) return view;
            root.AddView(view);
            return root;
        }

        static string LayoutDir => System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "layout");

        // Every (Resource class, layout name) holding that layout id, in any loaded assembly but this
        // one and Xamarin.Forms.
        static IEnumerable<(Type, string)> FindLayouts(int resource)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string name = assembly.GetName().Name;
                if (assembly == typeof(LayoutInflater).Assembly || name.StartsWith("Xamarin.Forms")) continue;
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                catch (NotSupportedException) { continue; }
                foreach (var type in types.Where(t => t.Name == "Resource"))
                {
                    var field = type.GetNestedType("Layout")?.GetFields(BindingFlags.Public | BindingFlags.Static)
                        .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == resource);
                    if (field != null) yield return (type, field.Name);
                }
            }
        }

        static string FindFile(string name)
        {
            if (!Directory.Exists(LayoutDir)) return null;
            return Directory.GetFiles(LayoutDir).FirstOrDefault(f =>
                string.Equals(System.IO.Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)
                && (f.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".axml", StringComparison.OrdinalIgnoreCase)));
        }

        View Build(XElement element, Type resourceClass)
        {
            View view;
            switch (element.Name.LocalName)
            {
                case "LinearLayout": view = new LinearLayout(context); break;
                case "FrameLayout": view = new FrameLayout(context); break;
                case "RelativeLayout": view = new RelativeLayout(context); break;
                case "TextView": view = new TextView(context); break;
                case "EditText": view = new EditText(context); break;
                case "ProgressBar": view = new ProgressBar(context); break;
                // Any tag not listed, custom views included, becomes a plain ViewGroup here;
                // Android creates the named class or throws InflateException.
                default: view = new ViewGroup(context); break;
            }
            string id = (string)element.Attribute(XName.Get("id", AndroidNs));
            if (id != null && id.Contains("/"))
            {
                var field = resourceClass.GetNestedType("Id")?.GetField(id.Substring(id.IndexOf('/') + 1), BindingFlags.Public | BindingFlags.Static);
                if (field != null) view.Id = (int)field.GetValue(null);
            }
            string text = (string)element.Attribute(XName.Get("text", AndroidNs));
            // The text attribute is used exactly as written, so a reference such as
            // "@string/title" stays that literal string instead of being looked up as a resource.
            if (text != null && view is TextView textView) textView.Text = text;
            switch ((string)element.Attribute(XName.Get("visibility", AndroidNs)))
            {
                case "gone": view.Visibility = ViewStates.Gone; break;
                case "invisible": view.Visibility = ViewStates.Invisible; break;
            }
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Build(child, resourceClass));
            return view;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }
}
