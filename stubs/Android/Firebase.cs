// Stand-in for Firebase.Messaging: the service base class whose callbacks the host calls (a new token,
// an incoming data message) and the RemoteMessage it passes.
using System.Collections.Generic;
using Android.App;

namespace Firebase.Messaging
{
    public partial class FirebaseMessagingService : Service
    {
        public virtual void OnNewToken(string token) { }
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    public partial class RemoteMessage
    {
        public RemoteMessage(IDictionary<string, string> data) { Data = data ?? new Dictionary<string, string>(); }
        public IDictionary<string, string> Data { get; }
    }
}
