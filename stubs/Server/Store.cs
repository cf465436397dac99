// The stand-in for the app's servers: the state it keeps in memory (no database) and the start data
// that the organisers publish (stubs/Server/startdata.json).
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace StandIn.Server;

// The app's own enums, numbered as the app numbers them; they go on the wire as ints.
public enum AcceptedUserStatus { NotStarted = 0, Accepted = 1, Confirmed = 2, FirstYear = 3, Assigned = 4, Done = 5, LayoutConfirmed = 6 }
public enum SkillLevel { none = 0, Basic = 1, Medium = 2, Expert = 3 }
public enum SeedExchangeStatus { NoExchangeStatus = 0, Requested = 1, Accepted = 2, SMTAAccepted = 3, Received = 4 }
public enum CSERegistrationStatus { NotStarted = 0, NotRegistered = 1, RegisteredNew = 2, RegisteredOld = 3, Revoked = 4 }
public enum Procedure { None = 0, SeedExchange = 1 }
public enum PlotLayout { SixPlot = 0, Free = 1, AlreadyMade = 2, TwoXSix = 3, ThreeXFour = 4, FourXThree = 5 }

public class StartData
{
    public List<Round> Rounds { get; set; } = new();
    public RegistrationWindow Registration { get; set; } = new();
    public List<JsonObject> News { get; set; } = new();
    public List<Sample> Samples { get; set; } = new();
    public string Smta { get; set; } = "";
}

public class Round
{
    [JsonPropertyName("round")] public int Number { get; set; }
    public string Year { get; set; }
    public bool CanSeedExchange { get; set; }
    public bool CanSendData { get; set; }
}

// The app's RoundRegistrationAvailability, PascalCase on the wire.
public class RegistrationWindow
{
    [JsonPropertyName("Round")] public int Round { get; set; }
    [JsonPropertyName("Running")] public bool Running { get; set; }
    [JsonPropertyName("StartTime")] public DateTime? StartTime { get; set; }
    [JsonPropertyName("EndTime")] public DateTime? EndTime { get; set; }
}

public class Sample
{
    public string SampleId { get; set; }
    public string MaterialId { get; set; }
    public string GrowthType { get; set; }
}

public class BeanSample
{
    public string MaterialId { get; set; }
    public string SampleId { get; set; }
}

public class Account
{
    public string Id;
    public string Email;
    public string Password;
    public string FirstName;
    public string LastName;
    public string Country;
    public DateTime BirthDate;
    public string Pid;
    public int FailedLogins;
    public readonly Dictionary<int, RoundState> Rounds = new();
    public readonly Dictionary<int, Registration> Registrations = new();
    // The seeds this participant offers to others (GET/PUT /exchange/sender).
    public bool AvailableForExchange;
    public List<SenderSample> Offered = new();

    public RoundState In(int round)
    {
        if (!Rounds.TryGetValue(round, out RoundState state))
            Rounds[round] = state = new RoundState();
        return state;
    }
}

public class RoundState
{
    public AcceptedUserStatus Status;
    public Procedure Procedure;
    public string AssignedMaterial;
    public List<string> SampleIds = new();
    // Name, address and language confirmed through POST /fao/confirm.
    public JsonObject Info;
    public SkillLevel Skill;
    public PlotLayout Layout;
    public int BeansPerPlot;
    public int NPlot;
    public List<string> Assignments = new();
    public List<BeanSample> EnabledSamples;
    public JsonObject Data = new();
    public List<int> Rankings = new();
    public JsonObject Validation;
}

public class Registration
{
    public CSERegistrationStatus Status;
    public JsonObject Data;
}

public class SenderSample
{
    public string SampleId { get; set; }
    public bool Available { get; set; }
}

public class Exchange
{
    public string Id;
    public Account Receiver;
    public Account Sender;
    public List<string> Materials;
    public SeedExchangeStatus Status;
    public bool Refused;
}

public class Store
{
    public readonly StartData Start;
    public readonly Dictionary<string, Account> Accounts = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, Account> Tokens = new();
    public readonly List<Exchange> Exchanges = new();
    public readonly List<JsonObject> Photos = new();
    public readonly Dictionary<string, string> UploadSignatures = new();
    public readonly Dictionary<string, byte[]> Uploads = new();
    public readonly List<JsonObject> Messages = new();
    public readonly List<string> PasswordResets = new();

    public Store(StartData start)
    {
        Start = start;
    }

    public static StartData Load(string path)
    {
        return JsonSerializer.Deserialize<StartData>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
    }

    public static string NewId(int bytes = 16) => Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes)).ToLowerInvariant();

    public int CurrentRound => Start.Rounds.Count == 0 ? 0 : Start.Rounds.Max(r => r.Number);

    public int PreviousRound => Start.Rounds.Select(r => r.Number).Where(n => n < CurrentRound).DefaultIfEmpty(0).Max();

    public Round FindRound(int number) => Start.Rounds.FirstOrDefault(r => r.Number == number);

    /// <summary>
    /// The round a URL names: `round=N`, `current` (the latest round) or `previous`. Null when it
    /// names none or an unknown one.
    /// </summary>
    public int? RoundOf(HttpRequest request)
    {
        int number;
        if (request.Query.ContainsKey("round")) {
            if (!int.TryParse(request.Query["round"], out number))
                return null;
        } else if (request.Query.ContainsKey("current")) {
            number = CurrentRound;
        } else if (request.Query.ContainsKey("previous")) {
            number = PreviousRound;
        } else {
            return null;
        }
        return FindRound(number) == null ? null : number;
    }

    /// <summary>
    /// Runs a handler on the caller's state for the round the URL names (404 when it names none);
    /// writes are refused (403) for a round that takes no data.
    /// </summary>
    public IResult InRound(HttpContext context, bool writes, Func<Account, int, RoundState, IResult> handler)
    {
        lock (this) {
            int? round = RoundOf(context.Request);
            if (round == null)
                return Results.NotFound();
            if (writes && !FindRound(round.Value).CanSendData)
                return Results.StatusCode(403);
            Account me = StandInServer.Me(context);
            return handler(me, round.Value, me.In(round.Value));
        }
    }

    public Sample FindSample(string sampleId) => Start.Samples.FirstOrDefault(s => s.SampleId == sampleId);

    /// <summary>
    /// The material text of an assignment (what the SMTA names): the samples' material ids.
    /// </summary>
    public string MaterialText(IEnumerable<string> sampleIds) => string.Join(", ", sampleIds.Select(s => FindSample(s)?.MaterialId ?? s).Distinct());

    public BeanSample Bean(string sampleId) => new BeanSample { SampleId = sampleId, MaterialId = FindSample(sampleId)?.MaterialId };

    /// <summary>
    /// Took part in a round before this one.
    /// </summary>
    public static bool MultiRound(Account account, int round) =>
        account.Rounds.Any(r => r.Key < round && r.Value.Status != AcceptedUserStatus.NotStarted);

    /// <summary>
    /// Name, address and language of a participant for a round: what they confirmed, else what
    /// they registered, else their account names.
    /// </summary>
    public static JsonObject Profile(Account account, int round)
    {
        if (account.Rounds.TryGetValue(round, out RoundState state) && state.Info != null)
            return (JsonObject)state.Info.DeepClone();
        JsonObject registered = account.Registrations.TryGetValue(round, out Registration registration) ? registration.Data : null;
        registered ??= account.Registrations.OrderByDescending(r => r.Key).Select(r => r.Value.Data).FirstOrDefault();
        if (registered != null) {
            return new JsonObject {
                ["firstName"] = (string)registered["firstName"] ?? account.FirstName,
                ["lastName"] = (string)registered["lastName"] ?? account.LastName,
                ["town"] = (string)registered["residenceTown"] ?? (string)registered["groundTown"],
                ["zip"] = (string)registered["residenceZip"] ?? (string)registered["groundZip"],
                ["country"] = (string)registered["residenceCountry"] ?? (string)registered["groundCountry"],
                ["fullAddress"] = (string)registered["fullAddress"],
                ["language"] = (string)registered["language"]
            };
        }
        JsonObject confirmed = account.Rounds.OrderByDescending(r => r.Key).Select(r => r.Value.Info).FirstOrDefault(i => i != null);
        if (confirmed != null)
            return (JsonObject)confirmed.DeepClone();
        return new JsonObject {
            ["firstName"] = account.FirstName, ["lastName"] = account.LastName, ["town"] = null, ["zip"] = null,
            ["country"] = account.Country, ["fullAddress"] = null, ["language"] = null
        };
    }

    /// <summary>
    /// The app's AcceptedUser for a round.
    /// </summary>
    public JsonObject AcceptedUser(Account account, int round)
    {
        RoundState state = account.In(round);
        JsonObject user = Profile(account, round);
        user["status"] = (int)state.Status;
        user["assignedMaterial"] = state.AssignedMaterial;
        user["procedure"] = (int)state.Procedure;
        user["pid"] = account.Pid;
        user["multiround"] = MultiRound(account, round);
        user["round"] = round;
        return user;
    }

    /// <summary>
    /// The receiver's exchange that is not refused, if any.
    /// </summary>
    public Exchange ExchangeOf(Account receiver) => Exchanges.FirstOrDefault(e => e.Receiver == receiver && !e.Refused);
}
