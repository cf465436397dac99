// The stand-in for the app's servers: photos (the api root /prod), the signed upload URL and the
// uploaded files (/s3/...), the news feed, the contact email and the small api pages.
using System.Text.Json.Nodes;

namespace StandIn.Server;

public static class Photos
{
    public static void Map(WebApplication app, Store store)
    {
        RouteGroupBuilder api = StandInServer.Secured(app, store, "/prod");

        api.MapGet("", () => {
            lock (store) {
                return Results.Ok(store.Photos.OrderByDescending(p => (DateTime)p["creationTime"]).Select(p => p.DeepClone()).ToList());
            }
        });

        api.MapPost("", (HttpContext context, JsonObject body) => {
            lock (store) {
                JsonObject photo = new JsonObject { ["title"] = null, ["url"] = null, ["tags"] = new JsonArray(), ["description"] = null, ["meta"] = new JsonArray() };
                foreach (var field in Fields(body))
                    photo[field.Key] = field.Value?.DeepClone();
                photo["id"] = Store.NewId(8);
                photo["creationTime"] = DateTime.UtcNow;
                photo["user"] = StandInServer.Me(context).Id;
                store.Photos.Add(photo);
                return Results.Ok(photo.DeepClone());
            }
        });

        api.MapPut("/{id}", (HttpContext context, string id, JsonObject body) => {
            lock (store) {
                JsonObject photo = store.Photos.FirstOrDefault(p => (string)p["id"] == id);
                if (photo == null)
                    return Results.NotFound();
                if ((string)photo["user"] != StandInServer.Me(context).Id)
                    return Results.StatusCode(403);
                foreach (var field in Fields(body))
                    photo[field.Key] = field.Value?.DeepClone();
                return Results.Ok(photo.DeepClone());
            }
        });

        api.MapDelete("/{id}", (HttpContext context, string id) => {
            lock (store) {
                JsonObject photo = store.Photos.FirstOrDefault(p => (string)p["id"] == id);
                if (photo == null)
                    return Results.NotFound();
                if ((string)photo["user"] != StandInServer.Me(context).Id)
                    return Results.StatusCode(403);
                store.Photos.Remove(photo);
                return Results.Ok();
            }
        });

        // The body is the raw URL, not JSON: the app uses it verbatim.
        api.MapGet("/upload", (HttpRequest request) => {
            string name = Store.NewId(8) + ".jpg";
            string signature = Store.NewId(16);
            lock (store) {
                store.UploadSignatures["/s3/" + name] = signature;
            }
            return Results.Text($"{request.Scheme}://{request.Host}/s3/{name}?sig={signature}", "text/plain");
        });

        app.MapPut("/s3/{name}", async (HttpRequest request, string name) => {
            using MemoryStream bytes = new MemoryStream();
            await request.Body.CopyToAsync(bytes);
            lock (store) {
                if (!store.UploadSignatures.TryGetValue("/s3/" + name, out string signature) || request.Query["sig"] != signature)
                    return Results.StatusCode(403);
                store.Uploads["/s3/" + name] = bytes.ToArray();
                return Results.Ok();
            }
        });

        app.MapGet("/s3/{name}", (string name) => {
            lock (store) {
                return store.Uploads.TryGetValue("/s3/" + name, out byte[] bytes) ? Results.Bytes(bytes, "image/jpeg") : Results.NotFound();
            }
        });

        app.MapGet("/news.json", () => Results.Ok(new { items = store.Start.News }));

        api.MapPost("/email", (HttpContext context, JsonObject body) => {
            if (string.IsNullOrWhiteSpace((string)body["subject"]) || string.IsNullOrWhiteSpace((string)body["message"]))
                return Results.BadRequest();
            lock (store) {
                store.Messages.Add(new JsonObject {
                    ["from"] = StandInServer.Me(context).Email,
                    ["userEmail"] = (string)body["userEmail"],
                    ["subject"] = (string)body["subject"],
                    ["message"] = (string)body["message"]
                });
            }
            return Results.Ok();
        });

        app.MapGet("/prod/versioncheck", (string version) =>
            Results.Ok(new JsonObject {
                ["NeedsUpdate"] = Version.TryParse(version, out Version have) && Version.TryParse(store.Start.AppVersion, out Version latest) && have < latest,
                ["UpdateUrl"] = store.Start.UpdateUrl
            }));

        api.MapGet("/sowing/questionnaire/{language}", (string language) => store.Start.Questionnaire ? Results.Ok() : Results.NotFound());

        app.MapGet("/prod/user/account_delete_page", () =>
            Results.Content("<html><body><h1>Delete your account</h1><p>Write to the organisers from the app's contact page to have your account deleted.</p></body></html>", "text/html"));
    }

    /// <summary>
    /// The photo fields a participant sets and the body carries; id, creationTime and user are the
    /// server's.
    /// </summary>
    static JsonObject Fields(JsonObject body)
    {
        JsonObject photo = new JsonObject();
        foreach (string key in new[] { "title", "url", "tags", "description", "meta" }) {
            if (body.ContainsKey(key))
                photo[key] = body[key]?.DeepClone();
        }
        return photo;
    }
}
