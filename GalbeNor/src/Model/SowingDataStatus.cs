/*
 * Holds one boolean per observation step of a sowing, each read from a camelCase JSON key of the
 * same name. Any key missing from the JSON leaves its flag false, because that is the default for
 * bool. Two get-only properties combine a step with its emergence step, and deserialization cannot
 * set them. They are recomputed on every read from the stored flags.
 */
using System;
using Newtonsoft.Json;
namespace GalbeNor.Model
{
    public class SowingDataStatus
    {
        /// <summary>
        /// Boolean and bool are the same type, so every flag here behaves alike.
        /// </summary>
        [JsonProperty(PropertyName = "sowing")]
        public Boolean Sowing { get; set; }
        
        [JsonProperty(PropertyName = "emergence")]
        public Boolean Emergence { get; set; }

        /// <summary>
        /// True only when both flags are set; e.g. Sowing true with Emergence false gives false.
        /// </summary>
        public bool SowingEmergence => Sowing && Emergence;
        
        [JsonProperty(PropertyName = "resowing")]
        public Boolean Resowing { get; set; }
        
        [JsonProperty(PropertyName = "resowingEmergence")]
        public Boolean ResowingEmergence { get; set; }
        
        /// <summary>
        /// Mirrors SowingEmergence for the resowing round: Resowing true and ResowingEmergence true
        /// give true, any other mix gives false.
        /// </summary>
        public Boolean ResowingRemergence => Resowing && ResowingEmergence;
        
        [JsonProperty(PropertyName = "seedling")]
        public Boolean Seedling { get; set; }
        
        [JsonProperty(PropertyName = "leafShape")]
        public Boolean LeafShape { get; set; }
        
        [JsonProperty(PropertyName = "plantGrowthHabit")]
        public Boolean PlantGrowthHabit { get; set; }
        
        /// <summary>
        /// The start and maximum flowering flags are separate, with no combined property like the
        /// sowing pairs.
        /// </summary>
        [JsonProperty(PropertyName = "floweringStart")]
        public Boolean FloweringStart { get; set; }
        
        [JsonProperty(PropertyName = "floweringMaximum")]
        public Boolean FloweringMaximum { get; set; }
        
        [JsonProperty(PropertyName = "flowerColor")]
        public Boolean FlowerColor { get; set; }
        
        /// <summary>
        /// Pod formation also keeps start and maximum as two independent flags.
        /// </summary>
        [JsonProperty(PropertyName = "podFormationStart")]
        public Boolean PodFormationStart { get; set; }
        
        [JsonProperty(PropertyName = "podFormationMaximum")]
        public Boolean PodFormationMaximum { get; set; }
        
        [JsonProperty(PropertyName = "determinacy")]
        public Boolean Determinacy { get; set; }
        
        [JsonProperty(PropertyName = "podCrossSection")]
        public Boolean PodCrossSection { get; set; }
        
        [JsonProperty(PropertyName = "podCurvature")]
        public Boolean PodCurvature { get; set; }
        
        [JsonProperty(PropertyName = "podColorFresh")]
        public Boolean PodColorFresh { get; set; }
        
        [JsonProperty(PropertyName = "podColorDry")]
        public Boolean PodColorDry { get; set; }
        
        /// <summary>
        /// The harvest flags that follow are independent; none of them depends on HarvestDate.
        /// </summary>
        [JsonProperty(PropertyName = "harvestDate")]
        public Boolean HarvestDate { get; set; }
        
        [JsonProperty(PropertyName = "plantHealth")]
        public Boolean PlantHealth { get; set; }
        
        [JsonProperty(PropertyName = "harvestAmountPods")]
        public Boolean HarvestAmountPods { get; set; }
        
        [JsonProperty(PropertyName = "harvestAmountMasses")]
        public Boolean HarvestAmountMasses { get; set; }
        
        [JsonProperty(PropertyName = "harvestAmountSeeds")]
        public Boolean HarvestAmountSeeds { get; set; }
        
        /// <summary>
        /// The morphology flags that follow each stand alone; nothing in this class reads or
        /// combines them.
        /// </summary>
        [JsonProperty(PropertyName = "morphologySeed")]
        public Boolean MorphologySeed { get; set; }
        
        [JsonProperty(PropertyName = "morphologyPodWallFibre")]
        public Boolean MorphologyPodWallFibre { get; set; }
        
        [JsonProperty(PropertyName = "morphologyPodLength")]
        public Boolean MorphologyPodLength { get; set; }
        
        [JsonProperty(PropertyName = "morphologyPodWidth")]
        public Boolean MorphologyPodWidth { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedCoatPattern")]
        public Boolean MorphologySeedCoatPattern { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedCoatGroundColor")]
        public Boolean MorphologySeedCoatGroundColor { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedCoatSecondaryColor")]
        public Boolean MorphologySeedCoatSecondaryColor { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedVeining")]
        public Boolean MorphologySeedVeining { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedBrilliance")]
        public Boolean MorphologySeedBrilliance { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedShape")]
        public Boolean MorphologySeedShape { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedLength")]
        public Boolean MorphologySeedLength { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedWidth")]
        public Boolean MorphologySeedWidth { get; set; }
        
        [JsonProperty(PropertyName = "morphologySeedHeight")]
        public Boolean MorphologySeedHeight { get; set; }
    }
}
