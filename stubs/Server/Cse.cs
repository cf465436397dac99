// The stand-in for the app's servers: rounds, the participant's state per round (/fao), the SMTA
// and the registration for a round (/register).
using System.Text.Json.Nodes;

namespace StandIn.Server;

public static class Cse
{
    public static void Map(WebApplication app, Store store)
    {
        RouteGroupBuilder api = StandInServer.Secured(app, store, "/prod");

        api.MapGet("/fao/allrounds", () => Results.Ok(store.Start.Rounds));

        // ?extended&current, ?extended&round=N, ?extended&for_registration&current
        api.MapGet("/fao/state", (HttpContext context) => {
            lock (store) {
                int? round = context.Request.Query.ContainsKey("for_registration") ? store.Start.Registration.Round : store.RoundOf(context.Request);
                if (round == null)
                    return Results.NotFound();
                return Results.Ok(store.AcceptedUser(StandInServer.Me(context), round.Value));
            }
        });

        api.MapGet("/fao", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => Results.Ok(store.AcceptedUser(me, round))));

        // Accepted -> Confirmed, keeping the confirmed name, address and language.
        api.MapPost("/fao/confirm", (HttpContext context, JsonObject body) =>
            store.InRound(context, false, (me, round, state) => {
                if (state.Status != AcceptedUserStatus.Accepted)
                    return Results.Conflict();
                state.Info = new JsonObject();
                foreach (string key in new[] { "firstName", "lastName", "town", "zip", "country", "fullAddress", "language" })
                    state.Info[key] = (string)body[key];
                state.Status = AcceptedUserStatus.Confirmed;
                return Results.Ok();
            }));

        // The SMTA text for the assigned material, as raw HTML.
        api.MapGet("/smta", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => {
                if (state.Status != AcceptedUserStatus.Assigned)
                    return Results.Conflict();
                return Results.Content(store.Start.Smta.Replace("{material}", System.Net.WebUtility.HtmlEncode(state.AssignedMaterial)), "text/html");
            }));

        // Assigned -> Done; the text/plain body is the assigned material. A receiver's accepted
        // exchange moves on to SMTAAccepted.
        api.MapPost("/smta/confirm", async (HttpContext context) => {
            string material = (await new StreamReader(context.Request.Body).ReadToEndAsync()).Trim();
            return store.InRound(context, false, (me, round, state) => {
                if (state.Status != AcceptedUserStatus.Assigned)
                    return Results.Conflict();
                if (material != state.AssignedMaterial?.Trim())
                    return Results.BadRequest();
                state.Status = AcceptedUserStatus.Done;
                Exchange exchange = store.ExchangeOf(me);
                if (exchange != null && exchange.Status == SeedExchangeStatus.Accepted)
                    exchange.Status = SeedExchangeStatus.SMTAAccepted;
                return Results.Ok();
            });
        });

        // A Confirmed seed-exchange participant with no exchange sows the samples of their last round
        // instead: Confirmed -> Done.
        api.MapPost("/fao/startwithold", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => {
                if (state.Status != AcceptedUserStatus.Confirmed || state.Procedure != Procedure.SeedExchange || store.ExchangeOf(me) != null)
                    return Results.Conflict();
                RoundState last = me.Rounds.Where(r => r.Key < round && r.Value.SampleIds.Count > 0).OrderByDescending(r => r.Key).Select(r => r.Value).FirstOrDefault();
                if (last == null)
                    return Results.Conflict();
                state.SampleIds = last.SampleIds.ToList();
                state.AssignedMaterial = last.AssignedMaterial;
                state.Status = AcceptedUserStatus.Done;
                return Results.Ok();
            }));

        app.MapGet("/prod/register/available", () => {
            lock (store) {
                return Results.Ok(store.Start.Registration);
            }
        });

        api.MapGet("/register/status", (HttpContext context) => {
            lock (store) {
                return Results.Ok(new { status = RegistrationOf(store, StandInServer.Me(context))?.Status ?? CSERegistrationStatus.NotStarted });
            }
        });

        api.MapGet("/register", (HttpContext context) => {
            lock (store) {
                Registration registration = RegistrationOf(store, StandInServer.Me(context));
                return IsRegistered(registration) ? Results.Ok(registration.Data.DeepClone()) : Results.NotFound();
            }
        });

        // ?old=True|False&recover=True|False. recover takes name and addresses from the
        // participant's earlier registration; offered leftover samples make them a sender.
        api.MapPost("/register", (HttpContext context, JsonObject body) => {
            bool.TryParse(context.Request.Query["old"], out bool old);
            bool.TryParse(context.Request.Query["recover"], out bool recover);
            lock (store) {
                Account me = StandInServer.Me(context);
                RegistrationWindow window = store.Start.Registration;
                if (!window.Running)
                    return Results.StatusCode(403);
                Registration registration = RegistrationOf(store, me);
                if (IsRegistered(registration))
                    return Results.Conflict();
                JsonObject data = new JsonObject();
                if (recover) {
                    JsonObject earlier = me.Registrations.Where(r => r.Key != window.Round && r.Value.Data != null).OrderByDescending(r => r.Key).Select(r => r.Value.Data).FirstOrDefault();
                    if (earlier != null) {
                        data = (JsonObject)earlier.DeepClone();
                    } else {
                        // Taken part without registering through the app: what they confirmed then.
                        int last = me.Rounds.Where(r => r.Key < window.Round && r.Value.Status != AcceptedUserStatus.NotStarted).Select(r => r.Key).DefaultIfEmpty(0).Max();
                        if (last == 0)
                            return Results.Conflict();
                        JsonObject profile = Store.Profile(me, last);
                        data = new JsonObject {
                            ["firstName"] = (string)profile["firstName"], ["lastName"] = (string)profile["lastName"], ["email"] = me.Email,
                            ["groundTown"] = (string)profile["town"], ["groundZip"] = (string)profile["zip"], ["groundCountry"] = (string)profile["country"],
                            ["residenceTown"] = (string)profile["town"], ["residenceZip"] = (string)profile["zip"], ["residenceCountry"] = (string)profile["country"],
                            ["fullAddress"] = (string)profile["fullAddress"]
                        };
                    }
                }
                foreach (var field in body) {
                    if (field.Value != null || !recover)
                        data[field.Key] = field.Value?.DeepClone();
                }
                data["round"] = window.Round;
                me.Registrations[window.Round] = new Registration { Status = old ? CSERegistrationStatus.RegisteredOld : CSERegistrationStatus.RegisteredNew, Data = data };

                List<string> leftovers = (body["leftover_samples"] as JsonArray)?.Select(s => (string)s?["sampleId"]).Where(s => !string.IsNullOrEmpty(s)).ToList() ?? new List<string>();
                if (leftovers.Count > 0) {
                    me.Offered = leftovers.Distinct().Select(s => new SenderSample { SampleId = s, Available = true }).ToList();
                    me.AvailableForExchange = true;
                }
                return Results.Ok();
            }
        });

        api.MapPut("/register", (HttpContext context, JsonObject body) => OnRegistration(store, context, registration => {
            registration.Data = (JsonObject)body.DeepClone();
            registration.Data["round"] = store.Start.Registration.Round;
            return Results.Ok();
        }));

        api.MapDelete("/register", (HttpContext context) => OnRegistration(store, context, registration => {
            registration.Status = CSERegistrationStatus.Revoked;
            return Results.Ok();
        }));
    }

    /// <summary>
    /// Runs a change on the caller's registration: 403 while the registration window is closed, 404
    /// when they are not registered.
    /// </summary>
    static IResult OnRegistration(Store store, HttpContext context, Func<Registration, IResult> change)
    {
        lock (store) {
            Registration registration = RegistrationOf(store, StandInServer.Me(context));
            if (!store.Start.Registration.Running)
                return Results.StatusCode(403);
            if (!IsRegistered(registration))
                return Results.NotFound();
            return change(registration);
        }
    }

    /// <summary>
    /// The participant's registration for the round the registration window is open for.
    /// </summary>
    public static Registration RegistrationOf(Store store, Account account) =>
        account.Registrations.TryGetValue(store.Start.Registration.Round, out Registration registration) ? registration : null;

    static bool IsRegistered(Registration registration) =>
        registration != null && (registration.Status == CSERegistrationStatus.RegisteredNew || registration.Status == CSERegistrationStatus.RegisteredOld);
}
