/*
 * Holds a seed, a share value and a bean sample as bindable state; each setter raises
 * PropertyChanged so that views watching these values can refresh.
 */
using GalbeNor.Resources.Translations;
using System.ComponentModel;

namespace GalbeNor.Model.Round2
{
    public class SeedExchange : INotifyPropertyChanged
    {
        private string _seed;
        private string _share;
        private BeanSample _sample;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets seed
        /// </summary>
        public string Seed { get => _seed; set { _seed = value; OnPropertyChanged(nameof(Seed)); } }
        /// <summary>
        /// Gets or sets share
        /// </summary>
        public string Share { get => _share; set { _share = value; OnPropertyChanged(nameof(Share)); } }
        public bool CanShare
        {
            // True only when Share exactly matches the localized affirmative text from the current
            // resources, compared ordinally. It is computed on each read and raises no change
            // notice of its own.
            get => this.Share == AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE;
        }
        /// <summary>
        /// Gets or sets sample
        /// </summary>
        public BeanSample Sample { get => _sample; set { _sample = value; OnPropertyChanged(nameof(Sample)); } }

        private void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising when no handler is attached.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
