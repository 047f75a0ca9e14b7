// Stand-in for the RALSAVO main API's plumbing: the Response envelope the app reads
// ({succeeded, message, errors, fieldErrors, data}), bare JSON answers, request bodies and paths.
using System.Text.Json;

namespace RalsavoBackend
{
    public static class Api
    {
        /// <summary>
        /// Success envelope. errors and fieldErrors stay null (the app types them as strings) and
        /// nothing here is false, because the app reads a sign-in body with "false" in it as failed.
        /// </summary>
        public static IResult Ok(object data, string message = null) =>
            Results.Json(new { succeeded = true, message, errors = (string)null, fieldErrors = (string)null, data }, Store.Json);

        public static IResult Fail(int status, string message) =>
            Results.Json(new { succeeded = false, message, errors = (string)null, fieldErrors = (string)null, data = (object)null }, Store.Json, statusCode: status);

        public static IResult Bare(object value, int status = StatusCodes.Status200OK) =>
            Results.Json(value, Store.Json, statusCode: status);

        public static string Query(HttpRequest request, string name) => request.Query[name].ToString().Trim();

        public static int QueryInt(HttpRequest request, string name, int fallback) =>
            int.TryParse(Query(request, name), out var value) ? value : fallback;

        /// <summary>Reads a JSON body whatever its content type (the app sends application/json-patch+json).</summary>
        public static async Task<T> ReadBody<T>(HttpRequest request) where T : class
        {
            try
            {
                return await JsonSerializer.DeserializeAsync<T>(request.Body, Store.Json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static IEnumerable<T> Page<T>(IEnumerable<T> rows, int pageNumber, int pageSize)
        {
            if (pageNumber < 1) pageNumber = 1;
            if (pageSize < 1) pageSize = 10;
            return rows.Skip((pageNumber - 1) * pageSize).Take(pageSize);
        }

        public static bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        public static bool Has(string text, string search) =>
            text != null && text.Contains(search, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Collapses repeated and trailing slashes. Under /api/InventoryUnit/ an empty segment in the
        /// middle (the app sends "" for a level not picked) becomes "*", meaning any.
        /// </summary>
        public static string NormalizePath(string path)
        {
            if (string.IsNullOrEmpty(path)) return "/";
            var parts = path.TrimStart('/').Split('/').ToList();
            while (parts.Count > 0 && parts[^1].Length == 0)
                parts.RemoveAt(parts.Count - 1);
            var wildcards = parts.Count > 1 && Same(parts[0], "api") && Same(parts[1], "InventoryUnit");
            var kept = parts.Select(p => p.Length == 0 && wildcards ? "*" : p).Where(p => p.Length > 0);
            return "/" + string.Join("/", kept);
        }
    }
}
