// Stand-in for the legacy Android support library: Android.Support.V4.App.NotificationCompat (Builder
// and the big text / big picture styles) and Android.Support.V4.Content.ContextCompat.
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Support.V4.App
{
    public partial class NotificationCompat
    {
        public partial class Builder
        {
            readonly Notification n = new Notification();

            public Builder(Context context) { }

            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetColor(int argb) { n.Color = argb; return this; }
            public Builder SetPriority(int priority) { n.Priority = priority; return this; }
            public Builder SetVisibility(int visibility) { n.Visibility = visibility; return this; }
            public Builder SetDefaults(int defaults) { n.Defaults = defaults; return this; }
            public Builder SetShowWhen(bool show) { n.ShowWhen = show; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetStyle(Style style) { n.Style = style; return this; }
            public Builder SetLargeIcon(Bitmap icon) { n.LargeIcon = icon; return this; }
            public Builder SetChannelId(string channelId) { n.ChannelId = channelId; return this; }

            public Notification Build()
            {
                var built = new Notification
                {
                    ChannelId = n.ChannelId, Title = n.Title, Text = n.Text, SmallIcon = n.SmallIcon, Color = n.Color,
                    Priority = n.Priority, Visibility = n.Visibility, Defaults = n.Defaults, ShowWhen = n.ShowWhen,
                    AutoCancel = n.AutoCancel, ContentIntent = n.ContentIntent, Style = n.Style, LargeIcon = n.LargeIcon,
                    When = System.DateTime.Now,
                };
                return built;
            }
        }

        public abstract partial class Style { }

        public partial class BigTextStyle : Style
        {
            public string Text { get; private set; }
            public BigTextStyle BigText(string text) { Text = text; return this; }
        }

        public partial class BigPictureStyle : Style
        {
            public Bitmap Picture { get; private set; }
            // Set by BigLargeIcon: the large icon shown while expanded (null hides it).
            public bool LargeIconSet { get; private set; }
            public Bitmap LargeIcon { get; private set; }

            public BigPictureStyle BigPicture(Bitmap picture) { Picture = picture; return this; }
            public BigPictureStyle BigLargeIcon(Bitmap icon) { LargeIcon = icon; LargeIconSet = true; return this; }
        }
    }
}

namespace Android.Support.V4.Content
{
    public static partial class ContextCompat
    {
        /// <summary>
        /// A Drawable comes back for any id, with no check that the resource exists; Android's
        /// ContextCompat.GetDrawable throws Resources.NotFoundException for an unknown id.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id) => new Drawable(id);
    }
}
