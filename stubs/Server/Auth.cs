// The stand-in for the app's servers: the auth host (sign-up, password grant, password reset,
// userinfo). Tokens are opaque and kept in memory.
using System.Net.Mail;
using System.Text.Json.Nodes;

namespace StandIn.Server;

public static class Auth
{
    // From this consecutive failure on, the token endpoint answers 429 instead of 403.
    public const int FailuresBeforeBlock = 5;

    public static void Map(WebApplication app, Store store)
    {
        app.MapPost("/dbconnections/signup", (JsonObject body) => {
            string email = ((string)body["email"])?.Trim();
            string password = (string)body["password"];
            if (!IsEmail(email) || string.IsNullOrWhiteSpace(password))
                return Results.BadRequest(new { code = "invalid_signup", description = "email and password are required" });
            lock (store) {
                if (store.Accounts.ContainsKey(email))
                    return Results.BadRequest(new { code = "invalid_signup", description = "the user already exists" });
                Account account = new Account {
                    Id = "auth0|" + Store.NewId(12),
                    Email = email,
                    Password = password,
                    FirstName = (string)body["given_name"],
                    LastName = (string)body["family_name"],
                    Country = (string)body["Country"] ?? (string)body["country"],
                    BirthDate = DateTime.TryParse(body["BirthDate"]?.ToString() ?? body["birthDate"]?.ToString(), out DateTime birth) ? birth : default,
                    Pid = "GN" + (store.Accounts.Count + 1).ToString("D4")
                };
                store.Accounts[email] = account;
                return Results.Ok(new { _id = account.Id, email, email_verified = false });
            }
        });

        // An OAuth 2.0 token endpoint requires grant_type, but this one never reads grant_type or
        // any client fields, so any form with a known username and its password gets a token.
        app.MapPost("/oauth/token", async (HttpRequest request) => {
            if (!request.HasFormContentType)
                return Results.BadRequest(new { error = "invalid_request" });
            IFormCollection form = await request.ReadFormAsync();
            string email = form["username"].ToString().Trim();
            string password = form["password"].ToString();
            lock (store) {
                if (!store.Accounts.TryGetValue(email, out Account account))
                    return Results.Json(new { error = "invalid_grant", error_description = "Wrong email or password." }, statusCode: 403);
                if (account.Password != password) {
                    account.FailedLogins++;
                    if (account.FailedLogins >= FailuresBeforeBlock)
                        return Results.Json(new { error = "too_many_attempts", error_description = "Too many failed attempts." }, statusCode: 429);
                    return Results.Json(new { error = "invalid_grant", error_description = "Wrong email or password." }, statusCode: 403);
                }
                account.FailedLogins = 0;
                string token = Store.NewId(32);
                store.Tokens[token] = account;
                // The id_token here is a random string rather than the signed JWT that an OpenID
                // Connect provider issues, so it holds no claims that could be decoded.
                return Results.Ok(new {
                    access_token = token,
                    id_token = Store.NewId(32),
                    token_type = "Bearer",
                    expires_in = 86400,
                    scope = form["scope"].ToString()
                });
            }
        });

        app.MapPost("/dbconnections/change_password", (JsonObject body) => {
            string email = ((string)body["email"])?.Trim();
            if (string.IsNullOrEmpty(email))
                return Results.BadRequest(new { code = "invalid_request", description = "email is required" });
            lock (store) {
                // Like the real host, an unknown email gets the same answer; only known ones are recorded.
                if (store.Accounts.ContainsKey(email))
                    store.PasswordResets.Add(email);
            }
            return Results.Text("We've just sent you an email to reset your password.");
        });

        StandInServer.Secured(app, store, "/userinfo").MapGet("", (HttpContext context) => {
            Account me = StandInServer.Me(context);
            lock (store) {
                return Results.Ok(new JsonObject {
                    ["sub"] = me.Id,
                    ["given_name"] = me.FirstName,
                    ["family_name"] = me.LastName,
                    ["email"] = me.Email,
                    ["Country"] = me.Country,
                    ["BirthDate"] = me.BirthDate
                });
            }
        });
    }

    static bool IsEmail(string email)
    {
        try {
            return !string.IsNullOrEmpty(email) && new MailAddress(email).Address == email;
        } catch (FormatException) {
            return false;
        }
    }
}
