/*
 * Holds plant observations grouped into sections, from sowing and emergence through flowering,
 * pods and harvest to seed size, plant health and rankings, for Newtonsoft.Json to read and write.
 * All but four properties are dictionaries keyed by an int, so each section keeps one entry per
 * key, and nullable values let a key exist with nothing recorded. A new instance has every
 * property null: Initialize must run before entries are added, while deserialization fills only
 * the dictionaries whose keys appear in the JSON and leaves the rest null. The last group of
 * properties has no JsonProperty attribute and takes its JSON names from the serializer's
 * defaults.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class SowingData
    {
        // Section 1 - Sowing and germination
        [JsonProperty(PropertyName = "sowingDates")]
        public Dictionary<int, DateTime?> SowingDates { get; set; }

        /// <summary>
        /// As in every dictionary here, Newtonsoft writes the int keys as JSON property names such
        /// as "1" and parses them back into ints, so a non-numeric key in incoming JSON fails to
        /// deserialize; a null value keeps the key but records no seed count.
        /// </summary>
        [JsonProperty(PropertyName = "sowingSeeds")]
        public Dictionary<int, int?> SowingSeeds { get; set; }

        /// <summary>
        /// The property spelling SowingPregermentation differs from its JSON key
        /// sowingPregermination; only the key binds, so the property can be renamed without
        /// touching the JSON, but editing the key stops existing payloads from filling it.
        /// </summary>
        [JsonProperty(PropertyName = "sowingPregermination")]
        public bool? SowingPregermentation { get; set; }

        /// <summary>
        /// Being bool?, this has three states: null when no answer was given, plus true and false;
        /// Initialize does not reset it or the other three bool? properties.
        /// </summary>
        [JsonProperty(PropertyName = "sowingTransplantation")]
        public bool? SowingTransplantation { get; set; }

        /// <summary>
        /// Image strings are stored exactly as received; nothing in this class checks their format
        /// or matches them against the emergence dates.
        /// </summary>
        [JsonProperty(PropertyName = "emergenceImages")]
        public Dictionary<int, string> EmergenceImages { get; set; }

        /// <summary>
        /// Dates are DateTime?, so a key can carry null; Newtonsoft turns a JSON date string into a
        /// DateTime, with time zone handling left to the serializer settings.
        /// </summary>
        [JsonProperty(PropertyName = "emergenceDates")]
        public Dictionary<int, DateTime?> EmergenceDates { get; set; }

        /// <summary>
        /// The resowing properties repeat the sowing and emergence ones under their own keys, so
        /// resowing data stays apart from the first sowing.
        /// </summary>
        [JsonProperty(PropertyName = "resowingDates")]
        public Dictionary<int, DateTime?> ResowingDates { get; set; }

        [JsonProperty(PropertyName = "resowingSeeds")]
        public Dictionary<int, int?> ResowingSeeds { get; set; }

        [JsonProperty(PropertyName = "resowingPregermination")]
        public bool? ResowingPregermination { get; set; }

        [JsonProperty(PropertyName = "resowingTransplantation")]
        public bool? ResowingTransplantation { get; set; }

        [JsonProperty(PropertyName = "resowingEmergenceImages")]
        public Dictionary<int, string> ResowingEmergenceImages { get; set; }

        [JsonProperty(PropertyName = "resowingEmergenceDates")]
        public Dictionary<int, DateTime?> ResowingEmergenceDates { get; set; }

        /// <summary>
        /// Plant counts are int? per key, so a key can be stored with null to mark a missing count.
        /// </summary>
        [JsonProperty(PropertyName = "seedlingPlants")]
        public Dictionary<int, int?> SeedlingPlants { get; set; }

        [JsonProperty(PropertyName = "leafImages")]
        public Dictionary<int, string> LeafImages { get; set; }

        /// <summary>
        /// Leaf shapes are free strings with no enum behind them, so any value sent is accepted and
        /// kept.
        /// </summary>
        [JsonProperty(PropertyName = "leafShapes")]
        public Dictionary<int, string> LeafShapes { get; set; }


        // Section 2 - Growth and habit
        [JsonProperty(PropertyName = "growthImages")]
        public Dictionary<int, string> GrowthImages { get; set; }

        /// <summary>
        /// Shares the JSON key growthTypes with Sender.GrowthTypes, but here it is a dictionary
        /// keyed by int rather than a list of strings, so one payload cannot be read as the other.
        /// </summary>
        [JsonProperty(PropertyName = "growthTypes")]
        public Dictionary<int, string> GrowthTypes { get; set; }


        // Section 3 - Flowering
        [JsonProperty(PropertyName = "floweringStartImages")]
        public Dictionary<int, string> FloweringStartImages { get; set; }

        [JsonProperty(PropertyName = "floweringStartDates")]
        public Dictionary<int, DateTime?> FloweringStartDates { get; set; }

        /// <summary>
        /// Each stage pairs an image dictionary with a date dictionary; nothing ties their keys
        /// together, so a key may appear in one and be missing from the other.
        /// </summary>
        [JsonProperty(PropertyName = "floweringMaximumImages")]
        public Dictionary<int, string> FloweringMaximumImages { get; set; }

        [JsonProperty(PropertyName = "floweringMaximumDates")]
        public Dictionary<int, DateTime?> FloweringMaximumDates { get; set; }

        // Section 4 - Flower color
        [JsonProperty(PropertyName = "flowerColorImages")]
        public Dictionary<int, string> FlowerColorImages { get; set; }

        [JsonProperty(PropertyName = "flowerColorStandards")]
        public Dictionary<int, string> FlowerColorStandards { get; set; }

        [JsonProperty(PropertyName = "flowerColorWings")]
        public Dictionary<int, string> FlowerColorWings { get; set; }


        // Section 5 - Pod Formation
        [JsonProperty(PropertyName = "podFormationStartImages")]
        public Dictionary<int, string> PodFormationStartImages { get; set; }

        [JsonProperty(PropertyName = "podFormationStartDates")]
        public Dictionary<int, DateTime?> PodFormationStartDates { get; set; }

        [JsonProperty(PropertyName = "podFormationMaximumImages")]
        public Dictionary<int, string> PodFormationMaximumImages { get; set; }

        [JsonProperty(PropertyName = "podFormationMaximumDates")]
        public Dictionary<int, DateTime?> PodFormationMaximumDates { get; set; }


        // Section 6 - Determinacy
        [JsonProperty(PropertyName = "determinacyImages")]
        public Dictionary<int, string> DeterminacyImages { get; set; }

        /// <summary>
        /// Determinacy, cross section and curvature each keep an image dictionary and a string type
        /// dictionary; the type strings are not checked against any fixed set.
        /// </summary>
        [JsonProperty(PropertyName = "determinacyTypes")]
        public Dictionary<int, string> DeterminacyTypes { get; set; }


        // Section 7 - Pod cross section
        [JsonProperty(PropertyName = "podCrossSectionImages")]
        public Dictionary<int, string> PodCrossSectionImages { get; set; }

        [JsonProperty(PropertyName = "podCrossSectionTypes")]
        public Dictionary<int, string> PodCrossSectionTypes { get; set; }


        // Section 8 - Pod curvature
        [JsonProperty(PropertyName = "podCurvatureImages")]
        public Dictionary<int, string> PodCurvatureImages { get; set; }

        [JsonProperty(PropertyName = "podCurvatureTypes")]
        public Dictionary<int, string> PodCurvatureTypes { get; set; }


        // Section 9 - Pod colour
        [JsonProperty(PropertyName = "podColorFreshImages")]
        public Dictionary<int, string> PodColorFreshImages { get; set; }

        [JsonProperty(PropertyName = "podColorFreshColors")]
        public Dictionary<int, string> PodColorFreshColors { get; set; }

        [JsonProperty(PropertyName = "podColorDryImages")]
        public Dictionary<int, string> PodColorDryImages { get; set; }

        [JsonProperty(PropertyName = "podColorDryColors")]
        public Dictionary<int, string> PodColorDryColors { get; set; }


        // Section 10 - Harvest
        [JsonProperty(PropertyName = "harvestImages")]
        public Dictionary<int, string> HarvestImages { get; set; }

        [JsonProperty(PropertyName = "harvestDates")]
        public Dictionary<int, DateTime?> HarvestDates { get; set; }

        [JsonProperty(PropertyName = "plantHealthImages")]
        public Dictionary<int, string> PlantHealthImages { get; set; }

        /// <summary>
        /// Plant health types and free text notes are separate dictionaries, so a note can be
        /// stored for a key that has no type.
        /// </summary>
        [JsonProperty(PropertyName = "plantHealthTypes")]
        public Dictionary<int, string> PlantHealthTypes { get; set; }

        [JsonProperty(PropertyName = "plantHealthNotes")]
        public Dictionary<int, string> PlantHealthNotes { get; set; }


        // Section 11 - Harvest amount
        [JsonProperty(PropertyName = "harvestAmountPodNumbers")]
        public Dictionary<int, int?> HarvestAmountPodNumbers { get; set; }

        /// <summary>
        /// Seed masses are double?, so fractional values survive a round trip and a key can hold
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "harvestAmountSeedMasses")]
        public Dictionary<int, double?> HarvestAmountSeedMasses { get; set; }

        /// <summary>
        /// SeedWeight50 lives under its own key, harvestAmountSeedWeight50, apart from
        /// HarvestAmountSeedMasses; both accept fractions.
        /// </summary>
        [JsonProperty(PropertyName = "harvestAmountSeedWeight50")]
        public Dictionary<int, double?> HarvestAmountSeedWeight50 { get; set; }

        /// <summary>
        /// Seed numbers are int? like pod numbers while the masses above are double?, so counts
        /// hold whole numbers and masses hold fractions.
        /// </summary>
        [JsonProperty(PropertyName = "harvestAmountSeedNumbers")]
        public Dictionary<int, int?> HarvestAmountSeedNumbers { get; set; }

        /// <summary>
        /// PodAndSeedImages is declared and initialized alongside the harvest amount values rather
        /// than with the pod and seed measurements below.
        /// </summary>
        [JsonProperty(PropertyName = "podAndSeedImages")]
        public Dictionary<int, string> PodAndSeedImages { get; set; }




        // Section 12 - Pod and seed
        [JsonProperty(PropertyName = "podWallFibres")]
        public Dictionary<int, string> PodWallFibres { get; set; }

        [JsonProperty(PropertyName = "podLengthsImages")]
        public Dictionary<int, string> PodLengthsImages { get; set; }

        /// <summary>
        /// Pod lengths and widths are double? values under the same int keys; no unit is fixed in
        /// this class.
        /// </summary>
        [JsonProperty(PropertyName = "podLengths")]
        public Dictionary<int, double?> PodLengths { get; set; }

        [JsonProperty(PropertyName = "podWidths")]
        public Dictionary<int, double?> PodWidths { get; set; }


        // Section 13 - Seed Coat
        [JsonProperty(PropertyName = "seedCoatPatternImages")]
        public Dictionary<int, string> SeedCoatPatternImages { get; set; }

        /// <summary>
        /// Seed coat, veining, brilliance and shape scores are strings rather than numbers, so no
        /// range is enforced and any text sent is kept as is.
        /// </summary>
        [JsonProperty(PropertyName = "seedCoatPatternScores")]
        public Dictionary<int, string> SeedCoatPatternScores { get; set; }

        [JsonProperty(PropertyName = "seedCoatGroundColorScores")]
        public Dictionary<int, string> SeedCoatGroundColorScores { get; set; }

        [JsonProperty(PropertyName = "seedCoatSecondaryColorScores")]
        public Dictionary<int, string> SeedCoatSecondaryColorScores { get; set; }

        [JsonProperty(PropertyName = "seedVeiningScores")]
        public Dictionary<int, string> SeedVeiningScores { get; set; }

        [JsonProperty(PropertyName = "seedBrillianceScores")]
        public Dictionary<int, string> SeedBrillianceScores { get; set; }

        [JsonProperty(PropertyName = "seedShapeScores")]
        public Dictionary<int, string> SeedShapeScores { get; set; }


        // Section 14 - Seed size
        [JsonProperty(PropertyName = "seedLengthImages")]
        public Dictionary<int, string> SeedLengthImages { get; set; }

        [JsonProperty(PropertyName = "seedLengths")]
        public Dictionary<int, double?> SeedLengths { get; set; }

        [JsonProperty(PropertyName = "seedWidths")]
        public Dictionary<int, double?> SeedWidths { get; set; }

        [JsonProperty(PropertyName = "seedHeightImages")]
        public Dictionary<int, string> SeedHeightImages { get; set; }

        [JsonProperty(PropertyName = "seedHeights")]
        public Dictionary<int, double?> SeedHeights { get; set; }



        /// <summary>
        /// From here on no JsonProperty attribute is set, so Newtonsoft names the JSON keys after
        /// the properties as written, HypocotylPigmentationImages rather than a camelCase key,
        /// unless a contract resolver changes that; renaming one of these properties renames its
        /// key.
        /// </summary>
        public Dictionary<int, string> HypocotylPigmentationImages { get; set; }

        public Dictionary<int, string> HypocotylPigmentationColors { get; set; }

        public Dictionary<int, string> LeafColorChlorophyllImages { get; set; }

        public Dictionary<int, string> LeafColorChlorophyllColors { get; set; }

        public Dictionary<int, string> LeafColorAnthocyaninImages { get; set; }

        public Dictionary<int, string> LeafColorAnthocyaninColors { get; set; }

        /// <summary>
        /// PlantDeathDead holds bool? values, so a key can be missing, present with null, or true
        /// or false, and TryGetValue is needed to tell missing from null.
        /// </summary>
        public Dictionary<int, bool?> PlantDeathDead { get; set; }

        /// <summary>
        /// When and why a plant died are free strings kept in their own dictionaries, not tied to
        /// PlantDeathDead by any check.
        /// </summary>
        public Dictionary<int, string> PlantDeathWhen { get; set; }

        public Dictionary<int, string> PlantDeathWhy { get; set; }




        // Section 16 Stem diameter

        public Dictionary<int, string> StemDiameterImages { get; set; }

        public Dictionary<int, double?> StemDiameterLengths { get; set; }

        /// <summary>
        /// ResowingNeeded is a per-key bool? kept apart from the resowing dates and seeds above;
        /// setting it creates no resowing entry.
        /// </summary>
        public Dictionary<int, bool?> ResowingNeeded { get; set; }

        public Dictionary<int, DateTime?> NoFloweringDates { get; set; }

        public Dictionary<int, string> NoFloweringImages { get; set; }

        public Dictionary<int, string> UsedAsSeedsImmature { get; set; }
        public Dictionary<int, string> UsedAsSeedsDry { get; set; }
        public Dictionary<int, string> UsedAsFreshPodsGreen { get; set; }
        
        public Dictionary<int, string> UsedAsFreshPodsYellow { get; set; }
               
        public Dictionary<int, string> Rankings { get; set; }

        /// <summary>
        /// Replaces every dictionary property with a new empty one so entries can be added without
        /// null checks. The old dictionaries are dropped, not cleared, so calling this on a filled
        /// instance discards its entries while any other reference to an old dictionary keeps its
        /// data. The four bool? properties are left as they are. The constructor does not call it,
        /// so new SowingData() followed by SowingDates[1] = date throws a NullReferenceException
        /// unless Initialize runs in between.
        /// </summary>
        public void Initialize()
        {
            // Each assignment builds an independent dictionary, so the order of these lines has no
            // effect on the result.
            SowingDates = new Dictionary<int, DateTime?>();
            SowingSeeds = new Dictionary<int, int?>();
            EmergenceImages = new Dictionary<int, string>();
            EmergenceDates = new Dictionary<int, DateTime?>();

            ResowingDates = new Dictionary<int, DateTime?>();
            ResowingSeeds = new Dictionary<int, int?>();
            ResowingEmergenceImages = new Dictionary<int, string>();
            ResowingEmergenceDates = new Dictionary<int, DateTime?>();

            SeedlingPlants = new Dictionary<int, int?>();
            LeafImages = new Dictionary<int, string>();
            LeafShapes = new Dictionary<int, string>();

            // Section 2 - Growth and habit
            GrowthImages = new Dictionary<int, string>();
            GrowthTypes = new Dictionary<int, string>();


            // Section 3 - Flowering
            FloweringStartImages = new Dictionary<int, string>();
            FloweringStartDates = new Dictionary<int, DateTime?>();
            FloweringMaximumImages = new Dictionary<int, string>();
            FloweringMaximumDates = new Dictionary<int, DateTime?>();

            // Section 4 - Flower color
            FlowerColorImages = new Dictionary<int, string>();
            FlowerColorStandards = new Dictionary<int, string>();
            FlowerColorWings = new Dictionary<int, string>();


            // Section 5 - Pod Formation
            PodFormationStartImages = new Dictionary<int, string>();
            PodFormationStartDates = new Dictionary<int, DateTime?>();
            PodFormationMaximumImages = new Dictionary<int, string>();
            PodFormationMaximumDates = new Dictionary<int, DateTime?>();


            // Section 6 - Determinacy
            DeterminacyImages = new Dictionary<int, string>();
            DeterminacyTypes = new Dictionary<int, string>();

            // Section 7 - Pod cross section
            PodCrossSectionImages = new Dictionary<int, string>();
            PodCrossSectionTypes = new Dictionary<int, string>();


            // Section 8 - Pod curvature
            PodCurvatureImages = new Dictionary<int, string>();
            PodCurvatureTypes = new Dictionary<int, string>();


            // Section 9 - Pod colour
            PodColorFreshImages = new Dictionary<int, string>();
            PodColorFreshColors = new Dictionary<int, string>();
            PodColorDryImages = new Dictionary<int, string>();
            PodColorDryColors = new Dictionary<int, string>();


            // Section 10 - Harvest
            HarvestImages = new Dictionary<int, string>();
            HarvestDates = new Dictionary<int, DateTime?>();
            PlantHealthImages = new Dictionary<int, string>();
            PlantHealthTypes = new Dictionary<int, string>();
            PlantHealthNotes = new Dictionary<int, string>();


            // Section 11 - Harvest amount
            HarvestAmountPodNumbers = new Dictionary<int, int?>();
            HarvestAmountSeedMasses = new Dictionary<int, double?>();
            HarvestAmountSeedWeight50 = new Dictionary<int, double?>();
            HarvestAmountSeedNumbers = new Dictionary<int, int?>();
            PodAndSeedImages = new Dictionary<int, string>();


            // Section 12 - Pod and seed
            PodWallFibres = new Dictionary<int, string>();
            PodLengthsImages = new Dictionary<int, string>();
            PodLengths = new Dictionary<int, double?>();
            PodWidths = new Dictionary<int, double?>();


            // Section 13 - Seed Coat
            SeedCoatPatternImages = new Dictionary<int, string>();
            SeedCoatPatternScores = new Dictionary<int, string>();
            SeedCoatGroundColorScores = new Dictionary<int, string>();
            SeedCoatSecondaryColorScores = new Dictionary<int, string>();
            SeedVeiningScores = new Dictionary<int, string>();
            SeedBrillianceScores = new Dictionary<int, string>();
            SeedShapeScores = new Dictionary<int, string>();


            // Section 14 - Seed Size
            SeedLengthImages = new Dictionary<int, string>();
            SeedLengths = new Dictionary<int, double?>();
            SeedWidths = new Dictionary<int, double?>();
            SeedHeightImages = new Dictionary<int, string>();
            SeedHeights = new Dictionary<int, double?>();

            // Section 15 - Diseases
            HypocotylPigmentationImages = new Dictionary<int, string>();
            HypocotylPigmentationColors = new Dictionary<int, string>();
            LeafColorChlorophyllImages = new Dictionary<int, string>();
            LeafColorChlorophyllColors = new Dictionary<int, string>();
            LeafColorAnthocyaninImages = new Dictionary<int, string>();
            LeafColorAnthocyaninColors = new Dictionary<int, string>();
            // PlantDeathDead starts empty, so every key reads as missing rather than false until a
            // value is stored.
            PlantDeathDead = new Dictionary<int, bool?>();
            PlantDeathWhen = new Dictionary<int, string>();
            PlantDeathWhy = new Dictionary<int, string>();



            // Section 16 Stem diameter

            StemDiameterImages = new Dictionary<int, string>();
            StemDiameterLengths = new Dictionary<int, double?>();
            ResowingNeeded = new Dictionary<int, bool?>();
            NoFloweringDates = new Dictionary<int, DateTime?>();
            NoFloweringImages = new Dictionary<int, string>();
            UsedAsSeedsDry = new Dictionary<int, string>();
            UsedAsSeedsImmature = new Dictionary<int, string>();
            UsedAsFreshPodsGreen = new Dictionary<int, string>();
            UsedAsFreshPodsYellow = new Dictionary<int, string>();
            // Rankings is the last dictionary reset; a dictionary property added to the class
            // needs a matching line here, or it stays null after Initialize.
            Rankings = new Dictionary<int, string>();


        }
    }
}
