// Stand-in for the RALSAVO web server: images (Asset/image gives a blank PNG) and the plain HTML
// pages the app opens in WebViews or the browser (welcome, chat, contact us, the web portal).
using System.Net;

namespace RalsavoBackend
{
    public static class PageRoutes
    {
        // A 1x1 transparent PNG: the blank image every Asset/image address gets.
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".gif" };

        public static void MapPages(this WebApplication app, Store store)
        {
            var data = store.Data;

            app.MapGet("/Asset/image", (HttpRequest request) =>
            {
                var file = Api.Query(request, "filename");
                if (file.Length == 0 || !ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                    return Results.Text($"No image named '{file}'.", "text/plain", statusCode: StatusCodes.Status404NotFound);
                return Results.File(BlankPng, "image/png");
            });

            app.MapGet("/welcome", () => Page("Welcome",
                "Welcome to RALSAVO Service Desk Online. This is your first sign-in: next, confirm the one-time code we send to your mobile number."));

            app.MapGet("/chat", () => Page("Chat with us",
                "Chat with us: a RALSAVO customer care agent will answer here during office hours."));

            app.MapGet("/portal", () => Page("RALSAVO web portal",
                "RALSAVO web portal: sign in here to see your statements and pay online."));

            app.MapGet("/contactus/{key}", (HttpRequest request, string key) =>
            {
                var environment = Api.Query(request, "Env");
                var details = data.WebSettings.FirstOrDefault(s => Api.Same(s.Key, key) && Api.Same(s.Environment, environment)
                    && Api.Same(s.Group, "ContactUs") && s.Type == "ContactUsDetails");
                if (details == null)
                    return Page("Contact us", $"No contact details for {key} in environment {environment}.", StatusCodes.Status404NotFound);
                // The stored details are HTML and go in as they are.
                return Page("Contact us", $"Contact us ({key}, {environment}):", StatusCodes.Status200OK, details.ValueText);
            });
        }

        private static IResult Page(string title, string line, int status = StatusCodes.Status200OK, string html = "")
        {
            var body = $"<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode(title)}</title></head>\n" +
                       $"<body><p>{WebUtility.HtmlEncode(line)}</p>{html}</body></html>\n";
            return Results.Content(body, "text/html; charset=utf-8", null, status);
        }
    }
}
