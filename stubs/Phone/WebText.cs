// Part of the phone stand-in: what a browser or WebView would show, as text. Only loopback
// addresses are fetched; for any other host the address alone is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Phone
{
    public static class WebText
    {
        internal static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        /// <summary>The lines of text of the page at the address, indented; none for a non-loopback address.</summary>
        public static async Task<List<string>> FetchAsync(Uri uri)
        {
            if (!uri.IsAbsoluteUri || !(uri.Scheme == "http" || uri.Scheme == "https") || !uri.IsLoopback)
            {
                return new List<string>();
            }
            try
            {
                using (HttpResponseMessage response = await Http.GetAsync(uri))
                {
                    string type = response.Content.Headers.ContentType?.MediaType ?? "";
                    var lines = new List<string>();
                    if (!response.IsSuccessStatusCode)
                    {
                        lines.Add("    (HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase + ")");
                    }
                    if (type.StartsWith("text/") || type.EndsWith("json") || type.EndsWith("xml") || type == "")
                    {
                        string body = await response.Content.ReadAsStringAsync();
                        lines.AddRange((type.Contains("html") ? FromHtml(body) : Lines(body)).Select(line => "    " + line));
                    }
                    else
                    {
                        byte[] bytes = await response.Content.ReadAsByteArrayAsync();
                        lines.Add("    (" + type + ", " + bytes.Length + " bytes)");
                    }
                    return lines;
                }
            }
            catch (Exception ex)
            {
                return new List<string> { "    (could not load: " + ex.GetBaseException().Message + ")" };
            }
        }

        /// <summary>The visible text of an HTML page: scripts, styles and tags removed, one line per block.</summary>
        public static List<string> FromHtml(string html)
        {
            string text = Regex.Replace(html ?? "", @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<!--.*?-->", "", RegexOptions.Singleline);
            text = Regex.Replace(text, @"<\s*(br|/p|/div|/h\d|/li|/tr|/title|/table|p|div|h\d|li|tr)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", " ");
            return Lines(WebUtility.HtmlDecode(text));
        }

        static List<string> Lines(string text) =>
            text.Split('\n')
                .Select(line => Regex.Replace(line, @"\s+", " ").Trim())
                .Where(line => line.Length > 0)
                .ToList();
    }
}
