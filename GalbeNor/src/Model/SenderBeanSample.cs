/*
 * Holds one bean sample as read from JSON, mapping sampleId to Id and available to Available, and
 * tells bindings when its availability changes.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class SenderBeanSample : INotifyPropertyChanged
    {
        [JsonProperty("sampleId")]
        public string Id { get; set; }

        /// <summary>
        /// Assigning this public field directly skips the change notice.
        /// </summary>
        public bool _available;

        [JsonProperty("available")]
        public bool Available
        {
            get => _available;
            set
            {
                _available = value;
                OnPropertyChanged("Available");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
