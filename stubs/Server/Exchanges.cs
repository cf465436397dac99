// The stand-in for the app's servers: the seed exchange (/exchange). Senders are the participants
// who offered samples (leftover samples at registration, or PUT /exchange/sender); a receiver has at
// most one exchange that is not refused; accept and refuse act on the sender's oldest request.
using System.Text.Json.Nodes;

namespace StandIn.Server;

public static class Exchanges
{
    public static void Map(WebApplication app, Store store)
    {
        RouteGroupBuilder api = StandInServer.Secured(app, store, "/prod/exchange");

        api.MapGet("/status", (HttpContext context) => {
            lock (store) {
                return Results.Ok(new { status = store.ExchangeOf(StandInServer.Me(context))?.Status ?? SeedExchangeStatus.NoExchangeStatus });
            }
        });

        api.MapGet("/sender", (HttpContext context) => {
            lock (store) {
                Account me = StandInServer.Me(context);
                return Results.Ok(new { availableForExchange = me.AvailableForExchange, beanSamples = me.Offered });
            }
        });

        // The body also carries the model's public fields (_status, _beans, _available): ignored.
        api.MapPut("/sender", (HttpContext context, JsonObject body) => {
            if (body["availableForExchange"] == null || body["beanSamples"] is not JsonArray samples)
                return Results.BadRequest();
            lock (store) {
                Account me = StandInServer.Me(context);
                me.AvailableForExchange = (bool)body["availableForExchange"];
                me.Offered = samples.Where(s => !string.IsNullOrEmpty((string)s?["sampleId"]))
                    .Select(s => new SenderSample { SampleId = (string)s["sampleId"], Available = (bool?)s["available"] ?? false }).ToList();
                return Results.Ok();
            }
        });

        api.MapGet("/users", (HttpContext context) => {
            lock (store) {
                Account me = StandInServer.Me(context);
                return Results.Ok(store.Accounts.Values.Where(a => a != me && IsSender(a)).Select(a => {
                    JsonObject place = Store.Profile(a, store.CurrentRound);
                    List<string> offered = Available(a);
                    return new {
                        id = a.Id,
                        town = (string)place["town"],
                        country = (string)place["country"],
                        language = (string)place["language"],
                        pid = a.Pid,
                        growthTypes = offered.Select(s => store.FindSample(s)?.GrowthType).Where(g => g != null).Distinct().ToList(),
                        numberOfSeeds = offered.Count
                    };
                }).ToList());
            }
        });

        api.MapGet("/users/{id}", (string id) => {
            lock (store) {
                Account sender = store.Accounts.Values.FirstOrDefault(a => a.Id == id);
                if (sender == null || !IsSender(sender))
                    return Results.NotFound();
                return Results.Ok(new {
                    materials = Available(sender).Select(s => new JsonObject { ["Id"] = s, ["GrowthType"] = store.FindSample(s)?.GrowthType }).ToList()
                });
            }
        });

        // 410 when the receiver already has a request.
        api.MapPost("/select", (HttpContext context, JsonObject body) => {
            string id = (string)body["id"];
            lock (store) {
                Account me = StandInServer.Me(context);
                if (store.ExchangeOf(me) != null)
                    return Results.StatusCode(410);
                RoundState state = me.In(store.CurrentRound);
                if (state.Status != AcceptedUserStatus.Confirmed || state.Procedure != Procedure.SeedExchange)
                    return Results.StatusCode(403);
                Account sender = store.Accounts.Values.FirstOrDefault(a => a.Id == id);
                if (sender == null || sender == me || !IsSender(sender))
                    return Results.NotFound();
                store.Exchanges.Add(new Exchange {
                    Id = Store.NewId(8), Receiver = me, Sender = sender, Materials = Available(sender), Status = SeedExchangeStatus.Requested
                });
                return Results.Ok();
            }
        });

        api.MapGet("/pending/sender", (HttpContext context) => {
            lock (store) {
                Exchange exchange = Pending(store, StandInServer.Me(context));
                return exchange == null ? Results.NoContent() : Results.Ok(Details(store, exchange, exchange.Receiver));
            }
        });

        // The sender accepts: the receiver is assigned the exchanged samples (and then accepts the SMTA).
        api.MapPost("/accept", (HttpContext context) => {
            lock (store) {
                Exchange exchange = Pending(store, StandInServer.Me(context));
                if (exchange == null)
                    return Results.NotFound();
                exchange.Status = SeedExchangeStatus.Accepted;
                RoundState receiver = exchange.Receiver.In(store.CurrentRound);
                receiver.SampleIds = exchange.Materials.ToList();
                receiver.AssignedMaterial = store.MaterialText(exchange.Materials);
                receiver.Status = AcceptedUserStatus.Assigned;
                return Results.Ok();
            }
        });

        api.MapPost("/refuse", (HttpContext context) => {
            lock (store) {
                Exchange exchange = Pending(store, StandInServer.Me(context));
                if (exchange == null)
                    return Results.NotFound();
                exchange.Refused = true;
                return Results.Ok();
            }
        });

        api.MapGet("/pending/recipient", (HttpContext context) => {
            lock (store) {
                Exchange exchange = store.ExchangeOf(StandInServer.Me(context));
                return exchange == null ? Results.NoContent() : Results.Ok(Details(store, exchange, exchange.Sender));
            }
        });

        api.MapGet("/sender/list", (HttpContext context) => {
            lock (store) {
                Account me = StandInServer.Me(context);
                return Results.Ok(store.Exchanges.Where(e => e.Sender == me && !e.Refused && e.Status > SeedExchangeStatus.Requested).Select(e => new {
                    id = e.Id,
                    pid = e.Receiver.Pid,
                    country = (string)Store.Profile(e.Receiver, store.CurrentRound)["country"],
                    smtaAccepted = e.Status >= SeedExchangeStatus.SMTAAccepted
                }).ToList());
            }
        });

        api.MapGet("/detail/{id}", (HttpContext context, string id) => {
            lock (store) {
                Account me = StandInServer.Me(context);
                Exchange exchange = store.Exchanges.FirstOrDefault(e => e.Id == id && (e.Sender == me || e.Receiver == me));
                if (exchange == null)
                    return Results.NotFound();
                return Results.Ok(Details(store, exchange, exchange.Sender == me ? exchange.Receiver : exchange.Sender));
            }
        });
    }

    static List<string> Available(Account account) => account.Offered.Where(s => s.Available).Select(s => s.SampleId).ToList();

    static bool IsSender(Account account) => account.AvailableForExchange && Available(account).Count > 0;

    /// <summary>
    /// The sender's oldest request still waiting for their answer.
    /// </summary>
    static Exchange Pending(Store store, Account sender) =>
        store.Exchanges.FirstOrDefault(e => e.Sender == sender && !e.Refused && e.Status == SeedExchangeStatus.Requested);

    /// <summary>
    /// The app's PendingExchangeRequest about the other party; contact details once the SMTA is
    /// accepted.
    /// </summary>
    static JsonObject Details(Store store, Exchange exchange, Account other)
    {
        JsonObject place = Store.Profile(other, store.CurrentRound);
        bool contact = exchange.Status >= SeedExchangeStatus.SMTAAccepted;
        return new JsonObject {
            ["town"] = (string)place["town"],
            ["country"] = (string)place["country"],
            ["language"] = (string)place["language"],
            ["pid"] = other.Pid,
            ["materials"] = new JsonArray(exchange.Materials.Select(m => (JsonNode)m).ToArray()),
            ["fullName"] = contact ? $"{place["firstName"]} {place["lastName"]}".Trim() : null,
            ["email"] = contact ? other.Email : null,
            ["status"] = (int)exchange.Status
        };
    }
}
