// The stand-in for the app's servers: photos (the api root /prod), the signed upload URL and the
// uploaded files (/s3/...), the news feed and the contact email.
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
                SetFields(photo, body);
                photo["id"] = Store.NewId(8);
                photo["creationTime"] = DateTime.UtcNow;
                photo["user"] = StandInServer.Me(context).Id;
                store.Photos.Add(photo);
                return Results.Ok(photo.DeepClone());
            }
        });

        api.MapPut("/{id}", (HttpContext context, string id, JsonObject body) => OnOwnPhoto(store, context, id, photo => {
            SetFields(photo, body);
            return Results.Ok(photo.DeepClone());
        }));

        api.MapDelete("/{id}", (HttpContext context, string id) => OnOwnPhoto(store, context, id, photo => {
            store.Photos.Remove(photo);
            return Results.Ok();
        }));

        // The body is the raw URL, not JSON: the app uses it verbatim.
        api.MapGet("/upload", (HttpRequest request) => {
            string name = Store.NewId(8) + ".jpg";
            string signature = Store.NewId(16);
            lock (store) {
                // This signature never expires and stays valid for any number of uploads to the
                // same name, whereas an S3 presigned URL stops working once its expiry passes.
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
                // Every file is served as image/jpeg whatever its bytes are, whereas S3 answers
                // with the Content-Type stored when the object was put.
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

        app.MapGet("/prod/user/account_delete_page", () =>
            Results.Content("<html><body><h1>Delete your account</h1><p>Write to the organisers from the app's contact page to have your account deleted.</p></body></html>", "text/html"));
    }

    /// <summary>
    /// Copies into photo the fields a participant sets that the body carries; id, creationTime and
    /// user are the server's.
    /// </summary>
    static void SetFields(JsonObject photo, JsonObject body)
    {
        foreach (string key in new[] { "title", "url", "tags", "description", "meta" }) {
            if (body.ContainsKey(key))
                photo[key] = body[key]?.DeepClone();
        }
    }

    /// <summary>
    /// Runs a change on the caller's photo with this id: 404 when there is none, 403 when it is
    /// someone else's.
    /// </summary>
    static IResult OnOwnPhoto(Store store, HttpContext context, string id, Func<JsonObject, IResult> change)
    {
        lock (store) {
            JsonObject photo = store.Photos.FirstOrDefault(p => (string)p["id"] == id);
            if (photo == null)
                return Results.NotFound();
            if ((string)photo["user"] != StandInServer.Me(context).Id)
                return Results.StatusCode(403);
            return change(photo);
        }
    }
}
