/*
 * Describes how beans are laid out in plots, which sample IDs are enabled, and whether the layout
 * spans several rounds, all read from JSON.
 */
using System.Collections.Generic;
using System.Linq;
using GalbeNor.Enumerations;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class SowingLayout
    {
        [JsonProperty(PropertyName = "layout")]
        public PlotLayout Layout { get; set; }

        [JsonProperty(PropertyName = "beansPerPlot")]
        public int BeansPerPlot { get; set; }

        [JsonProperty(PropertyName = "nPlot")]
        public int NPlot { get; set; }
        
        [JsonProperty(PropertyName = "assignments")]
        public List<string> Assignments { get; set; }

        [JsonProperty(PropertyName = "enabledSamples")]
        public List<BeanSample> EnabledSamples { get; set; }

        [JsonProperty(PropertyName = "multiround")]
        public bool MultiRound { get; set; }

        /// <summary>
        /// A new Codes is built on every read from the SampleId of each enabled sample; e.g.
        /// samples with ids A and B give IDs [A, B]. A null list gives an empty list, and a null
        /// SampleId is kept as a null entry.
        /// </summary>
        public Codes EnabledSamplesCodes => 
            new Codes { IDs = EnabledSamples?.Select(s => s.SampleId).ToList() ?? new List<string>() };
    }

    /// <summary>
    /// Links a material id to a sample id; only SampleId feeds EnabledSamplesCodes.
    /// </summary>
    public class BeanSample
    {
        [JsonProperty(PropertyName = "materialId")]
        public string MaterialId { get; set; }
        
        [JsonProperty(PropertyName = "sampleId")]
        public string SampleId { get; set; }
    }
}
