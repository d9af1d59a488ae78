// Stand-in for the phone's UI thread (Android's main looper) and for what the Forms platform keeps about
// the screen: pending alerts, the renderers made for shown elements, the focused view. The host
// (stubs/AndroidHost) reads it to print the screen and to touch it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Gms.Maps;
using Xamarin.Forms;

namespace StandIn
{
    public static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly Thread thread = new Thread(Loop) { IsBackground = true, Name = "main" };
        static int pending;
        static long lastDone = Environment.TickCount64;

        // What an exception escaping a UI-thread callback does (the phone kills the app); the host sets it.
        public static Action<Exception> Crashed = e => { Console.Error.WriteLine(e); Environment.Exit(1); };

        // Pending DisplayAlert (AlertArguments) and DisplayActionSheet (ActionSheetArguments) requests, oldest first.
        public static readonly List<object> Dialogs = new List<object>();

        // The renderer made for each shown element (once per element).
        public static readonly Dictionary<VisualElement, object> Renderers = new Dictionary<VisualElement, object>();

        public static VisualElement Focused { get; private set; }

        static Ui() => thread.Start();

        public static bool IsUiThread => Thread.CurrentThread == thread;

        public static void Post(Action action)
        {
            Interlocked.Increment(ref pending);
            queue.Add(action);
        }

        // Runs f on the UI thread and hands back its result or exception.
        public static T Run<T>(Func<T> f)
        {
            if (IsUiThread) return f();
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = f(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        // Returns once nothing has run on the UI thread for quietMs milliseconds.
        public static void WaitIdle(int quietMs)
        {
            while (Volatile.Read(ref pending) > 0 || Environment.TickCount64 - Interlocked.Read(ref lastDone) < quietMs)
                Thread.Sleep(20);
        }

        // Moves the focus as touching a field does: the focused view loses it first.
        public static void SetFocus(VisualElement element, bool focus)
        {
            if (focus && Focused != null && Focused != element) SetFocus(Focused, false);
            if (focus) Focused = element;
            else if (Focused == element) Focused = null;
            ((IVisualElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focus);
        }

        // The native map shown for a Forms map, once the map renderer has it.
        public static GoogleMap MapOf(VisualElement map) =>
            Renderers.TryGetValue(map, out var r) ? (r as Xamarin.Forms.Maps.Android.MapRenderer)?.Control?.map : null;

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new Context());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception e) { Crashed(e); }
                finally
                {
                    Interlocked.Exchange(ref lastDone, Environment.TickCount64);
                    Interlocked.Decrement(ref pending);
                }
            }
        }

        class Context : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Ui.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Run(() => { d(state); return 0; });
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
