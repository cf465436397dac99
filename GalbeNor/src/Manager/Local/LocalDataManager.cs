/*
 * Loads data shipped as embedded JSON resources and deserializes it with Json.NET. Every lookup
 * prefixes the given name with a fixed resource namespace and reads the whole stream as text, in
 * async and sync forms. Localized lookups build a file name from the current AppResources
 * culture's uppercased two-letter language code, check that an embedded resource by that name
 * exists, and otherwise fall back to an English file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using GalbeNor.Interfaces;
using GalbeNor.Model;
using GalbeNor.Model.Photo;
using GalbeNor.Resources.Translations;
using Newtonsoft.Json;

namespace GalbeNor.Manager.Local
{
    public sealed class LocalDataManager : ILocalDataManager
    {
        /// <summary>
        /// Every resource name is this prefix plus a relative name; e.g. "tags.json" resolves to
        /// "GalbeNor.Resources.Json.tags.json".
        /// </summary>
        private const string PATH = "GalbeNor.Resources.Json.";

        private async Task<T> FromResourcesAsync<T>(string name)
        {
            var assembly = typeof(LocalDataManager).GetTypeInfo().Assembly;

            // GetManifestResourceStream yields null for an unknown name, which makes the
            // StreamReader constructor throw; only the localized getters check existence first.
            using (Stream stream = assembly.GetManifestResourceStream(PATH + name))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<T>(await streamReader.ReadToEndAsync());
            }
        }

        private T FromResources<T>(string name)
        {
            var assembly = typeof(LocalDataManager).GetTypeInfo().Assembly;

            using (Stream stream = assembly.GetManifestResourceStream(PATH + name))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<T>(streamReader.ReadToEnd());
            }
        }

        /// <summary>
        /// No existence check or fallback here: a missing resource throws.
        /// </summary>
        public async Task<List<string>> GetBeanImagesAsync()
        {
            return await FromResourcesAsync<List<string>>("bean_images.json");
        }

        public async Task<List<GrowthType>> GetGrowthTypesAsync()
        {
            // For a German culture this yields "GrowthTypes.growthTypesDE.json"; the existence
            // check is exact and case-sensitive, so an English culture asks for
            // "growthTypesEN.json", a different name from the "growthTypesEn.json" fallback.
            string jsonName = "GrowthTypes.growthTypes" + AppResources.Culture.TwoLetterISOLanguageName.ToUpper() + ".json";

            if (ResourceExists(jsonName))
            {
                return await FromResourcesAsync<List<GrowthType>>(jsonName);
            }

            // Any culture without its own file, including a name that differs only by casing, ends
            // up here.
            return await FromResourcesAsync<List<GrowthType>>("GrowthTypes.growthTypesEn.json");
        }

        /// <summary>Synchronous version</summary>
        public List<GrowthType> GetGrowthTypes()
        {
            // Same name rule and fallback as GetGrowthTypesAsync, but blocks while reading.
            string jsonName = "GrowthTypes.growthTypes" + AppResources.Culture.TwoLetterISOLanguageName.ToUpper() + ".json";

            if (ResourceExists(jsonName))
            {
                return FromResources<List<GrowthType>>(jsonName);
            }

            return FromResources<List<GrowthType>>("GrowthTypes.growthTypesEn.json");
        }

        public async Task<List<string>> GetTagsAsync()
        {
            return await FromResourcesAsync<List<string>>("tags.json");
        }

        public async Task<PhotoFields> GetPhotoFieldsAsync()
        {
            string jsonName = "Descriptions.descriptions" + AppResources.Culture.TwoLetterISOLanguageName.ToUpper() + ".json";

            if (ResourceExists(jsonName))
            {
                return await FromResourcesAsync<PhotoFields>(jsonName);
            }

            return await FromResourcesAsync<PhotoFields>("Descriptions.descriptionsEn.json");
        }

        public async Task<List<LocalizedField>> GetLocalizedFieldsAsync()
        {
            string jsonName = "Fields.fields" + AppResources.Culture.TwoLetterISOLanguageName.ToUpper() + ".json";

            if (ResourceExists(jsonName))
            {
                return await FromResourcesAsync<List<LocalizedField>>(jsonName);
            }

            return await FromResourcesAsync<List<LocalizedField>>("Fields.fieldsEN.json");
        }

        public async Task<List<Country>> GetCountriesAsync()
        {
            // string.Format builds the same pattern as the concatenations above, e.g.
            // "Countries.countriesFR.json"; the fallback is spelled with "EN", so an English
            // culture matches it directly.
            string jsonName = string.Format("Countries.countries{0}.json", AppResources.Culture.TwoLetterISOLanguageName.ToUpper());

            if (ResourceExists(jsonName))
            {
                return await FromResourcesAsync<List<Country>>(jsonName);
            }

            return await FromResourcesAsync<List<Country>>("Countries.countriesEN.json");
        }

        /// <summary>Synchronous version</summary>
        public List<Country> GetCountries()
        {
            string jsonName = string.Format("Countries.countries{0}.json", AppResources.Culture.TwoLetterISOLanguageName.ToUpper());

            if (ResourceExists(jsonName))
            {
                return FromResources<List<Country>>(jsonName);
            }

            return FromResources<List<Country>>("Countries.countriesEN.json");
        }

        /// <summary>
        /// Lists every manifest resource name on each call and compares the full prefixed name
        /// exactly.
        /// </summary>
        private bool ResourceExists(string resourceName)
        {
            var assembly = typeof(LocalDataManager).GetTypeInfo().Assembly;
            var name = PATH + resourceName;
            var names = assembly.GetManifestResourceNames();

            return names.Contains(name);
        }
    }
}
