using GalbeNor.Model;
using GalbeNor.Model.Photo;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GalbeNor.Interfaces
{
    /// <summary>
    /// Contract for the lists embedded in the app. The localized ones follow AppResources.Culture.
    /// </summary>
    public interface ILocalDataManager
    {
        Task<List<string>> GetBeanImagesAsync();

        Task<List<GrowthType>> GetGrowthTypesAsync();
        List<GrowthType> GetGrowthTypes();

        Task<List<string>> GetTagsAsync();

        Task<PhotoFields> GetPhotoFieldsAsync();

        Task<List<LocalizedField>> GetLocalizedFieldsAsync();

        Task<List<Country>> GetCountriesAsync();
        List<Country> GetCountries();
    }
}
