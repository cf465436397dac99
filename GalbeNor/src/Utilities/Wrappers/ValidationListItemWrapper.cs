/*
 * A bindable list item holding an index, an id and a photo path. Setting PhotoPath to a different
 * value raises PropertyChanged, so a bound view refreshes when the path arrives after the item is
 * shown.
 */
using System.ComponentModel;

//..................
//    NameSpaces   //
//..................
namespace GalbeNor.Utilities.Wrappers
{
    public class ValidationListItemWrapper : INotifyPropertyChanged
    {
        public int Index { get; set; }
        public string Id {get; set;}

        private string _photoPath;

        public event PropertyChangedEventHandler PropertyChanged; // Needed to fire when the photopath is changed asynchronously
        
        public string PhotoPath
        {
            get => _photoPath;
            set
            {
                // Assigning the same path raises no event, which avoids needless refreshes.
                if (value != _photoPath)
                {
                    _photoPath = value;
                    OnPropertyChanged("PhotoPath");
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising a no-op when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }    
    }
}
