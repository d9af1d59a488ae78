// Stand-in for Rg.Plugins.Popup (PopupPage, ScaleAnimation, PopupNavigation): only the members this app calls.
// The popup stack is real; animations are held but not run. The Android half (Popup.Init, SendBackPressed)
// lives in stubs/Android.Forms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup.Enums
{
    /// <summary>
    /// Keeps one process-wide list of shown popups. A push appends the page, parents it to the
    /// current Application and raises its appearing; every removal raises disappearing and clears
    /// the parent. Each call finishes before returning, and misuse comes back as a faulted task.
    /// </summary>
    public enum MoveAnimationOptions { Center, Left, Right, Top, Bottom }
}

namespace Rg.Plugins.Popup.Interfaces.Animations
{
    public interface IPopupAnimation { }
}

namespace Rg.Plugins.Popup.Animations
{
    public class ScaleAnimation : IPopupAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.Linear;
        public Easing EasingOut { get; set; } = Easing.Linear;
        public bool HasBackgroundAnimation { get; set; } = true;
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), null);

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public IPopupAnimation Animation
        {
            get => (IPopupAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        // Back closes the popup unless a derived page handles it.
        protected override bool OnBackButtonPressed() => false;

        /// <summary>Called by the phone stand-in when the user taps the popup's background.</summary>
        public void SendBackgroundClick()
        {
            // Removes the page directly, with no BackgroundClicked event or OnBackgroundClicked
            // override to veto it, as Rg.Plugins.Popup has; the Contains check leaves an unpushed
            // page alone.
            if (CloseWhenBackgroundIsClicked && PopupNavigation.Instance.PopupStack.Contains(this))
                PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    using Rg.Plugins.Popup.Pages;

    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();
    }

    internal class PopupNavigationImpl : IPopupNavigation
    {
        readonly List<PopupPage> stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => stack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) return Task.FromException(new ArgumentNullException(nameof(page)));
            if (stack.Contains(page))
                return Task.FromException(new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again"));
            stack.Add(page);
            page.Parent = Application.Current;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0) return Task.FromException(new InvalidOperationException("No Page in PopupStack"));
            Remove(stack[stack.Count - 1]);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate = true)
        {
            if (stack.Count == 0) return Task.FromException(new InvalidOperationException("No Page in PopupStack"));
            for (var i = stack.Count - 1; i >= 0; i--) Remove(stack[i]);
            return Task.CompletedTask;
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (page == null) return Task.FromException(new ArgumentNullException(nameof(page)));
            if (!stack.Contains(page))
                return Task.FromException(new InvalidOperationException("The page has not been pushed yet or has been removed already"));
            Remove(page);
            return Task.CompletedTask;
        }

        void Remove(PopupPage page)
        {
            stack.Remove(page);
            page.SendDisappearing();
            page.Parent = null;
        }
    }
}
