// Stand-in for the Java APIs the app calls through the bindings: Java.Lang.ICharSequence,
// Java.Util.Locale (the phone's locale), Java.Net.URL/HttpURLConnection (a real HTTP GET through
// HttpClient), Java.IO exceptions, and Org.Json.JSONObject (parsed with Newtonsoft.Json, read the way
// org.json reads: any value can be got as a string).
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StandIn;

namespace Java.Lang
{
    public interface ICharSequence
    {
        int Length();
        char CharAt(int index);
        string ToString();
    }
}

namespace Java.Util
{
    public partial class Locale
    {
        readonly string name;
        Locale(string name) { this.name = name; }

        // The phone's locale, "en_US" form.
        public static Locale Default => new Locale(Phone.Locale);

        public override string ToString() => name;
    }
}

namespace Java.IO
{
    public partial class IOException : Exception
    {
        public IOException(string message, Exception inner = null) : base(message, inner) { }
    }

    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Java.Net
{
    public partial class MalformedURLException : Java.IO.IOException
    {
        public MalformedURLException(string message) : base(message) { }
    }

    public partial class URL
    {
        readonly System.Uri uri;

        public URL(string spec)
        {
            // Only http and https URLs are accepted here; java.net.URL also accepts other
            // protocols, such as file and jar.
            if (spec == null || !System.Uri.TryCreate(spec, UriKind.Absolute, out uri))
                throw new MalformedURLException("no protocol: " + spec);
            if (uri.Scheme != "http" && uri.Scheme != "https")
                throw new MalformedURLException("unknown protocol: " + uri.Scheme);
        }

        public URLConnection OpenConnection() => new HttpURLConnection(uri);

        public override string ToString() => uri.OriginalString;
    }

    public partial class URLConnection
    {
        public bool DoInput { get; set; } = true;
    }

    // Connect() makes the GET request; InputStream is the body. Failures throw Java.IO.IOException
    // (FileNotFoundException for 404/410, as HttpURLConnection does).
    public partial class HttpURLConnection : URLConnection
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly System.Uri uri;
        int status;
        byte[] body;

        internal HttpURLConnection(System.Uri uri) { this.uri = uri; }

        public void Connect()
        {
            if (body != null) return;
            if (!Phone.NetworkConnected) throw new Java.IO.IOException("Unable to resolve host \"" + uri.Host + "\": No address associated with hostname");
            try
            {
                using var response = client.GetAsync(uri).GetAwaiter().GetResult();
                status = (int)response.StatusCode;
                body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            catch (Exception e) when (e is HttpRequestException || e is System.Threading.Tasks.TaskCanceledException)
            {
                throw new Java.IO.IOException(e.Message, e);
            }
        }


        public Stream InputStream
        {
            get
            {
                // Java throws java.net.ProtocolException when doInput is false; this stub throws
                // InvalidOperationException instead.
                if (!DoInput) throw new InvalidOperationException("Cannot read from URLConnection if doInput=false");
                Connect();
                if (status == 404 || status == 410) throw new Java.IO.FileNotFoundException(uri.ToString());
                if (status >= 400) throw new Java.IO.IOException("Server returned HTTP response code: " + status + " for URL: " + uri);
                return new MemoryStream(body, false);
            }
        }

        // Lets go of the response; a later Connect() makes the request again.
        public void Disconnect() => body = null;
    }
}

namespace Org.Json
{
    public partial class JSONException : Exception
    {
        public JSONException(string message, Exception inner = null) : base(message, inner) { }
    }

    public partial class JSONObject
    {
        readonly JObject json;

        public JSONObject(string json)
        {
            try
            {
                var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                this.json = JObject.Load(reader);
            }
            catch (JsonReaderException e)
            {
                throw new JSONException(e.Message, e);
            }
        }

        public bool Has(string name) => json.ContainsKey(name);

        // Strings as they are; numbers, booleans, null and nested values as their JSON text.
        public string GetString(string name)
        {
            if (!json.TryGetValue(name, out var value)) throw new JSONException("No value for " + name);
            switch (value.Type)
            {
                case JTokenType.String: return (string)value;
                case JTokenType.Null: return "null";
                case JTokenType.Boolean: return (bool)value ? "true" : "false";
                case JTokenType.Float:
                    string d = ((double)value).ToString("R", CultureInfo.InvariantCulture);
                    // Numbers below 1e15 never take exponent form here, so 1e7 reads "10000000.0",
                    // where Java's Double.toString gives "1.0E7"; from 1e15 up, the text here is
                    // "1E+15" against Java's "1.0E15".
                    return d.Contains('.') || d.Contains('E') ? d : d + ".0";
                default: return value.ToString(Formatting.None);
            }
        }

        public override string ToString() => json.ToString(Formatting.None);
    }
}
