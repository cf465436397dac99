// The stand-in for the app's servers: the sowing experiment (/sowing): skill level, plot layout and
// design, the observations (partial posts, merged), their status flags, the trait rankings and the
// validation of the received seed package. Everything is per participant and per round.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StandIn.Server;

public static class Sowing
{
    // The app's SowingData keys: 79 dictionaries keyed by plot, then 4 single flags.
    static readonly string[] DictionaryKeys = {
        "sowingDates", "sowingSeeds", "emergenceImages", "emergenceDates", "resowingDates", "resowingSeeds", "resowingEmergenceImages",
        "resowingEmergenceDates", "seedlingPlants", "leafImages", "leafShapes", "growthImages", "growthTypes", "floweringStartImages",
        "floweringStartDates", "floweringMaximumImages", "floweringMaximumDates", "flowerColorImages", "flowerColorStandards",
        "flowerColorWings", "podFormationStartImages", "podFormationStartDates", "podFormationMaximumImages", "podFormationMaximumDates",
        "determinacyImages", "determinacyTypes", "podCrossSectionImages", "podCrossSectionTypes", "podCurvatureImages", "podCurvatureTypes",
        "podColorFreshImages", "podColorFreshColors", "podColorDryImages", "podColorDryColors", "harvestImages", "harvestDates",
        "plantHealthImages", "plantHealthTypes", "plantHealthNotes", "harvestAmountPodNumbers", "harvestAmountSeedMasses",
        "harvestAmountSeedWeight50", "harvestAmountSeedNumbers", "podAndSeedImages", "podWallFibres", "podLengthsImages", "podLengths",
        "podWidths", "seedCoatPatternImages", "seedCoatPatternScores", "seedCoatGroundColorScores", "seedCoatSecondaryColorScores",
        "seedVeiningScores", "seedBrillianceScores", "seedShapeScores", "seedLengthImages", "seedLengths", "seedWidths", "seedHeightImages",
        "seedHeights", "HypocotylPigmentationImages", "HypocotylPigmentationColors", "LeafColorChlorophyllImages",
        "LeafColorChlorophyllColors", "LeafColorAnthocyaninImages", "LeafColorAnthocyaninColors", "PlantDeathDead", "PlantDeathWhen",
        "PlantDeathWhy", "StemDiameterImages", "StemDiameterLengths", "ResowingNeeded", "NoFloweringDates", "NoFloweringImages",
        "UsedAsSeedsImmature", "UsedAsSeedsDry", "UsedAsFreshPodsGreen", "UsedAsFreshPodsYellow", "Rankings"
    };
    static readonly string[] FlagKeys = { "sowingPregermination", "sowingTransplantation", "resowingPregermination", "resowingTransplantation" };

    // A SowingDataStatus flag is true once any of its keys holds a value.
    static readonly Dictionary<string, string[]> StatusFlags = new() {
        ["sowing"] = new[] { "sowingDates" },
        ["emergence"] = new[] { "emergenceDates", "emergenceImages" },
        ["resowing"] = new[] { "resowingDates" },
        ["resowingEmergence"] = new[] { "resowingEmergenceDates", "resowingEmergenceImages" },
        ["seedling"] = new[] { "seedlingPlants" },
        ["leafShape"] = new[] { "leafShapes" },
        ["plantGrowthHabit"] = new[] { "growthTypes" },
        ["floweringStart"] = new[] { "floweringStartDates" },
        ["floweringMaximum"] = new[] { "floweringMaximumDates" },
        ["flowerColor"] = new[] { "flowerColorStandards", "flowerColorWings" },
        ["podFormationStart"] = new[] { "podFormationStartDates" },
        ["podFormationMaximum"] = new[] { "podFormationMaximumDates" },
        ["determinacy"] = new[] { "determinacyTypes" },
        ["podCrossSection"] = new[] { "podCrossSectionTypes" },
        ["podCurvature"] = new[] { "podCurvatureTypes" },
        ["podColorFresh"] = new[] { "podColorFreshColors" },
        ["podColorDry"] = new[] { "podColorDryColors" },
        ["harvestDate"] = new[] { "harvestDates" },
        ["plantHealth"] = new[] { "plantHealthTypes" },
        ["harvestAmountPods"] = new[] { "harvestAmountPodNumbers" },
        ["harvestAmountMasses"] = new[] { "harvestAmountSeedMasses" },
        ["harvestAmountSeeds"] = new[] { "harvestAmountSeedNumbers" },
        ["morphologySeed"] = new[] { "podAndSeedImages" },
        ["morphologyPodWallFibre"] = new[] { "podWallFibres" },
        ["morphologyPodLength"] = new[] { "podLengths" },
        ["morphologyPodWidth"] = new[] { "podWidths" },
        ["morphologySeedCoatPattern"] = new[] { "seedCoatPatternScores" },
        ["morphologySeedCoatGroundColor"] = new[] { "seedCoatGroundColorScores" },
        ["morphologySeedCoatSecondaryColor"] = new[] { "seedCoatSecondaryColorScores" },
        ["morphologySeedVeining"] = new[] { "seedVeiningScores" },
        ["morphologySeedBrilliance"] = new[] { "seedBrillianceScores" },
        ["morphologySeedShape"] = new[] { "seedShapeScores" },
        ["morphologySeedLength"] = new[] { "seedLengths" },
        ["morphologySeedWidth"] = new[] { "seedWidths" },
        ["morphologySeedHeight"] = new[] { "seedHeights" }
    };

    public static void Map(WebApplication app, Store store)
    {
        RouteGroupBuilder api = StandInServer.Secured(app, store, "/prod/sowing");

        api.MapGet("/skill", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => Results.Ok(new { skillLevel = state.Skill })));

        api.MapPost("/skill", (HttpContext context, JsonObject body) =>
            store.InRound(context, false, (me, round, state) => {
                if (!TryInt(body["skillLevel"], out int level) || !Enum.IsDefined(typeof(SkillLevel), level))
                    return Results.BadRequest();
                state.Skill = (SkillLevel)level;
                return Results.Ok();
            }));

        // Every sample the participant has had up to this round: the choice for multi-round sowing
        // and for offering leftovers.
        api.MapGet("/beans/all", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => Results.Ok(Candidates(store, me, round))));

        api.MapGet("/layout", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => Results.Ok(new {
                layout = state.Layout,
                beansPerPlot = state.BeansPerPlot,
                nPlot = state.NPlot,
                assignments = state.Assignments,
                enabledSamples = Enabled(store, state),
                multiround = Store.MultiRound(me, round)
            })));

        // A new layout: SixPlot has 6 plots, the others 12; the design starts empty.
        api.MapPost("/layout", (HttpContext context, JsonObject body) =>
            store.InRound(context, true, (me, round, state) => {
                if (!TryInt(body["layout"], out int layout) || !Enum.IsDefined(typeof(PlotLayout), layout)
                    || !TryInt(body["beansPerPlot"], out int beans) || (beans != -1 && (beans < 1 || beans > 6)))
                    return Results.BadRequest();
                state.Layout = (PlotLayout)layout;
                state.BeansPerPlot = beans;
                state.NPlot = state.Layout == PlotLayout.SixPlot ? 6 : 12;
                state.Assignments = Enumerable.Repeat<string>(null, state.NPlot).ToList();
                return Results.Ok();
            }));

        api.MapPost("/layout/enabledbeans", (HttpContext context, JsonArray body) =>
            store.InRound(context, true, (me, round, state) => {
                List<string> candidates = Candidates(store, me, round).Select(b => b.SampleId).ToList();
                List<string> enabled = body.Select(b => (string)b?["sampleId"]).ToList();
                if (enabled.Any(s => !candidates.Contains(s)))
                    return Results.BadRequest();
                state.EnabledSamples = enabled.Distinct().Select(store.Bean).ToList();
                return Results.Ok();
            }));

        // Only "assignments" counts: one enabled sample per plot. The layout is then confirmed.
        api.MapPost("/layout/assignments", (HttpContext context, JsonObject body) =>
            store.InRound(context, true, (me, round, state) => {
                if (state.NPlot == 0)
                    return Results.Conflict();
                List<string> assignments = (body["assignments"] as JsonArray)?.Select(a => (string)a).ToList();
                List<string> enabled = Enabled(store, state).Select(b => b.SampleId).ToList();
                if (assignments == null || assignments.Count != state.NPlot || assignments.Any(a => !enabled.Contains(a)))
                    return Results.BadRequest();
                state.Assignments = assignments;
                state.Status = AcceptedUserStatus.LayoutConfirmed;
                return Results.Ok();
            }));

        // Every key is present; empty dictionaries are {}.
        api.MapGet("/data", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => {
                JsonObject data = new JsonObject();
                foreach (string key in DictionaryKeys)
                    data[key] = state.Data[key]?.DeepClone() ?? new JsonObject();
                foreach (string key in FlagKeys)
                    data[key] = state.Data[key]?.DeepClone();
                return Results.Ok(data);
            }));

        // Partial: what is not null is merged in (per plot for the dictionaries); nothing is cleared.
        api.MapPost("/data", (HttpContext context, JsonObject body) =>
            store.InRound(context, true, (me, round, state) => {
                foreach (var field in body) {
                    string key = DictionaryKeys.Concat(FlagKeys).FirstOrDefault(k => string.Equals(k, field.Key, StringComparison.OrdinalIgnoreCase));
                    if (key == null || field.Value == null)
                        continue;
                    if (FlagKeys.Contains(key)) {
                        if (field.Value.GetValueKind() != JsonValueKind.True && field.Value.GetValueKind() != JsonValueKind.False)
                            return Results.BadRequest();
                        state.Data[key] = field.Value.DeepClone();
                        continue;
                    }
                    if (field.Value is not JsonObject entries || entries.Any(e => !int.TryParse(e.Key, out _)))
                        return Results.BadRequest();
                    if (state.Data[key] is not JsonObject stored)
                        state.Data[key] = stored = new JsonObject();
                    foreach (var entry in entries) {
                        if (entry.Value != null)
                            stored[entry.Key] = entry.Value.DeepClone();
                    }
                }
                return Results.Ok();
            }));

        // Derived from the stored data.
        api.MapGet("/data/status", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => {
                JsonObject status = new JsonObject();
                foreach (var flag in StatusFlags)
                    status[flag.Key] = flag.Value.Any(key => state.Data[key] is JsonObject entries && entries.Any(e => e.Value != null));
                return Results.Ok(status);
            }));

        api.MapGet("/rankings", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => Results.Ok(state.Rankings)));

        api.MapPost("/rankings", (HttpContext context, [Microsoft.AspNetCore.Mvc.FromBody] List<int> body) =>
            store.InRound(context, true, (me, round, state) => {
                if (body.Count != 6 || body.Distinct().Count() != 6 || body.Any(r => r < 1 || r > 6))
                    return Results.BadRequest();
                state.Rankings = body.ToList();
                return Results.Ok();
            }));

        // The samples of the received package to validate, and whether it is already validated.
        api.MapGet("/status", (HttpContext context) =>
            store.InRound(context, false, (me, round, state) => Results.Ok(new { sampleIds = state.SampleIds, validated = state.Validation != null })));

        // Validating the package (409 the second time); an exchanged package is then Received.
        api.MapPost("/status", (HttpContext context, JsonObject body) =>
            store.InRound(context, false, (me, round, state) => {
                if (state.Validation != null)
                    return Results.Conflict();
                if (body["arrivedInGoodConditions"] == null || body["samplePhotos"] is not JsonArray photos
                    || photos.Any(p => !state.SampleIds.Contains((string)p?["sampleId"])))
                    return Results.BadRequest();
                state.Validation = (JsonObject)body.DeepClone();
                Exchange exchange = store.ExchangeOf(me);
                if (exchange != null && exchange.Status == SeedExchangeStatus.SMTAAccepted)
                    exchange.Status = SeedExchangeStatus.Received;
                return Results.Ok();
            }));
    }

    static List<BeanSample> Candidates(Store store, Account account, int round) =>
        account.Rounds.Where(r => r.Key <= round).OrderBy(r => r.Key).SelectMany(r => r.Value.SampleIds).Distinct().Select(store.Bean).ToList();

    /// <summary>
    /// The samples to design with: those chosen through enabledbeans, else the round's own samples.
    /// </summary>
    static List<BeanSample> Enabled(Store store, RoundState state) => state.EnabledSamples ?? state.SampleIds.Select(store.Bean).ToList();

    static bool TryInt(JsonNode node, out int value)
    {
        value = 0;
        return node is JsonValue json && json.TryGetValue(out value);
    }
}
