using System;

using System.Linq;
using System.Text;
namespace MibeNor.Extensions
{
	internal static class StringExtensions
	{
		public static string EncodeString(this string val)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(val));
		}

		public static string DecodeString(this string val)
		{
			var base64EncodedBytes = Convert.FromBase64String(val);

			return Encoding.UTF8.GetString(base64EncodedBytes, 0, base64EncodedBytes.Count());
		}

        /// <summary>
        /// Removes the first part of the store name.
        /// </summary>
        /// <param name="s">Store name string</param>
        public static string ToMibenorStoreName(this string s)
        {
            // For example, "A-Main-Street" becomes "Main-Street"; only the first dash-separated
            // part is dropped.
            string[] stringParts = s.Split(new char[] { '-' });
            // A name with no dash is returned unchanged.
            if (stringParts.Length == 1)
                return s; //not valid store, nothing to do here!

            stringParts = stringParts.Skip(1).ToArray(); //remove first part of store name
            return string.Join("-", stringParts);
        }
    }
}
