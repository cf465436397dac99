// The stand-in for the app's servers: what the organisers do outside the app, as a few plain calls
// without auth under /admin (for tests and tries). Enum values may be given as ints or names;
// "round" defaults to the current (latest) round.
using System.Text.Json.Nodes;

namespace StandIn.Server;

public static class Admin
{
    public static void Map(WebApplication app, Store store)
    {
        // Accept a participant into a round: status Accepted, with a procedure (default None).
        app.MapPost("/admin/accept", (JsonObject body) => OnParticipant(store, body, (account, state) => {
            if (!TryEnum(body["procedure"] ?? 0, out Procedure procedure))
                return Results.BadRequest();
            state.Status = AcceptedUserStatus.Accepted;
            state.Procedure = procedure;
            return null;
        }));

        // Assign material: status Assigned, with the sample ids (from the start data) and the
        // material text the SMTA names (default: the samples' material ids).
        app.MapPost("/admin/assign", (JsonObject body) => OnParticipant(store, body, (account, state) => {
            List<string> samples = (body["sampleIds"] as JsonArray)?.Select(s => (string)s).ToList();
            if (samples == null || samples.Count == 0 || samples.Any(s => store.FindSample(s) == null))
                return Results.BadRequest();
            state.SampleIds = samples;
            state.AssignedMaterial = (string)body["material"] ?? store.MaterialText(samples);
            state.Status = AcceptedUserStatus.Assigned;
            return null;
        }));

        // Set a participant's status (and procedure, when given) in a round.
        app.MapPost("/admin/status", (JsonObject body) => OnParticipant(store, body, (account, state) => {
            if (!TryEnum(body["status"], out AcceptedUserStatus status))
                return Results.BadRequest();
            if (body["procedure"] != null) {
                if (!TryEnum(body["procedure"], out Procedure procedure))
                    return Results.BadRequest();
                state.Procedure = procedure;
            }
            state.Status = status;
            return null;
        }));

        // Open or close the registration window: {running, round?, startTime?, endTime?}.
        app.MapPost("/admin/registration", (JsonObject body) => {
            lock (store) {
                RegistrationWindow window = store.Start.Registration;
                if (body["running"] != null)
                    window.Running = (bool)body["running"];
                if (body["round"] != null)
                    window.Round = (int)body["round"];
                if (body.ContainsKey("startTime"))
                    window.StartTime = (DateTime?)body["startTime"];
                if (body.ContainsKey("endTime"))
                    window.EndTime = (DateTime?)body["endTime"];
                return Results.Ok(window);
            }
        });

        // Set a participant's registration state for the window's round: {email, status}.
        app.MapPost("/admin/registration/status", (JsonObject body) => {
            lock (store) {
                if (!store.Accounts.TryGetValue((string)body["email"] ?? "", out Account account))
                    return Results.NotFound();
                if (!TryEnum(body["status"], out CSERegistrationStatus status))
                    return Results.BadRequest();
                Registration registration = Cse.RegistrationOf(store, account);
                if (registration == null)
                    account.Registrations[store.Start.Registration.Round] = registration = new Registration { Data = new JsonObject() };
                registration.Status = status;
                return Results.Ok(new { status });
            }
        });

        // What participants sent to the organisers: contact messages and password resets.
        app.MapGet("/admin/messages", () => {
            lock (store) {
                return Results.Ok(new { contact = store.Messages.Select(m => m.DeepClone()).ToList(), passwordResets = store.PasswordResets.ToList() });
            }
        });
    }

    /// <summary>
    /// Runs a change on {email, round?}'s state and answers the participant's AcceptedUser for
    /// that round; the change answers an error result, or null when it is done.
    /// </summary>
    static IResult OnParticipant(Store store, JsonObject body, Func<Account, RoundState, IResult> change)
    {
        lock (store) {
            if (!store.Accounts.TryGetValue((string)body["email"] ?? "", out Account account))
                return Results.NotFound();
            int round = body["round"] != null ? (int)body["round"] : store.CurrentRound;
            if (store.FindRound(round) == null)
                return Results.NotFound();
            return change(account, account.In(round)) ?? Results.Ok(store.AcceptedUser(account, round));
        }
    }

    static bool TryEnum<T>(JsonNode node, out T value) where T : struct, Enum
    {
        value = default;
        return node != null && Enum.TryParse(node.ToString(), true, out value) && Enum.IsDefined(value);
    }
}
