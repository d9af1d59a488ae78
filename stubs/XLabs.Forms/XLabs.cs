// Stand-in for XLabs (XLabs.Forms controls ExtendedLabel/CheckBox, XLabs.Ioc resolver, XLabs.Platform's
// IDevice/IDisplay and IEmailService interfaces): only the members this app calls. The Android halves
// (AndroidDevice, StartActivity/AddAttachments) live in stubs/Android.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace XLabs.Forms.Controls
{
    /// <summary>
    /// Provides bindable-property holders for an underlined or shadowed label and a two-way
    /// checkbox, plus device and e-mail interfaces. It also has a resolver that can be set only
    /// once, fed by a container that keeps the last factory registered for each type. The resolver
    /// shares the container's dictionary, so later registrations still count, and a type with no
    /// factory resolves to null.
    /// </summary>
    public class ExtendedLabel : Label
    {
        public static readonly BindableProperty IsUnderlineProperty =
            BindableProperty.Create(nameof(IsUnderline), typeof(bool), typeof(ExtendedLabel), false);

        public static readonly BindableProperty IsDropShadowProperty =
            BindableProperty.Create(nameof(IsDropShadow), typeof(bool), typeof(ExtendedLabel), false);

        public static readonly BindableProperty DropShadowColorProperty =
            BindableProperty.Create(nameof(DropShadowColor), typeof(Color), typeof(ExtendedLabel), Color.Default);

        public bool IsUnderline
        {
            get => (bool)GetValue(IsUnderlineProperty);
            set => SetValue(IsUnderlineProperty, value);
        }

        public bool IsDropShadow
        {
            get => (bool)GetValue(IsDropShadowProperty);
            set => SetValue(IsDropShadowProperty, value);
        }

        public Color DropShadowColor
        {
            get => (Color)GetValue(DropShadowColorProperty);
            set => SetValue(DropShadowColorProperty, value);
        }
    }

    public class CheckBox : View
    {
        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);

        public bool Checked
        {
            get => (bool)GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }
    }
}

namespace XLabs.Platform.Device
{
    public interface IDisplay
    {
        int Width { get; }
        int Height { get; }
        double Scale { get; }
    }

    public interface IDevice
    {
        IDisplay Display { get; }
    }
}

namespace XLabs.Platform.Services.Email
{
    public interface IEmailService
    {
        bool CanSend { get; }
        void ShowDraft(string subject, string body, bool html, string to, IEnumerable<string> attachments = null);
        void ShowDraft(string subject, string body, bool html, string[] to, string[] cc, string[] bcc, IEnumerable<string> attachments = null);
    }
}

namespace XLabs.Ioc
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }

    public static class Resolver
    {
        static IResolver current;

        public static bool IsSet => current != null;

        public static void SetResolver(IResolver resolver)
        {
            if (current != null) throw new InvalidOperationException("Resolver can only be set once.");
            current = resolver;
        }

        public static T Resolve<T>() where T : class
        {
            if (current == null) throw new InvalidOperationException("Resolver not set.");
            return current.Resolve<T>();
        }
    }

    public class SimpleContainer
    {
        readonly Dictionary<Type, Func<IResolver, object>> factories = new Dictionary<Type, Func<IResolver, object>>();

        public SimpleContainer Register<T>(Func<IResolver, T> factory) where T : class
        {
            factories[typeof(T)] = r => factory(r);
            return this;
        }

        public IResolver GetResolver() => new ContainerResolver(factories);

        class ContainerResolver : IResolver
        {
            readonly Dictionary<Type, Func<IResolver, object>> factories;

            public ContainerResolver(Dictionary<Type, Func<IResolver, object>> factories) => this.factories = factories;

            public T Resolve<T>() where T : class =>
                factories.TryGetValue(typeof(T), out var f) ? (T)f(this) : null;
        }
    }
}
