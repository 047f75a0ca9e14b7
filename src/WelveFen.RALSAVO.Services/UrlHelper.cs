/*
 * Joins URL parts and builds query strings from an object's non-null properties.
 */
using System;
using System.Linq;
using System.Web;

namespace WelveFen.RALSAVO.Services
{
    public class UrlHelper
    {
        public static string Combine(string baseUrl, string relativeUrl)
        {
            // All slashes at the join are trimmed, so base/ and /api/x give base/api/x.
            return baseUrl.TrimEnd('/') + "/" + relativeUrl.TrimStart('/');
        }

        public static string TransformToQueryString(object data)
        {
            // Null-valued properties are skipped, DateTime values are formatted as
            // yyyy-MM-ddTHH:mm:ss before encoding, and names are not encoded.
            var result = data.GetType().GetProperties().Where(p => p.GetValue(data, null) != null)
                .Select(p => p.Name + "=" + 
                (p.GetValue(data, null).GetType() == typeof(DateTime) ? HttpUtility.UrlEncode(((DateTime)p.GetValue(data, null)).ToString("yyyy-MM-ddTHH:mm:ss")) : HttpUtility.UrlEncode(p.GetValue(data, null).ToString())));

            return string.Join("&", result.ToArray());
        }
    }
}
