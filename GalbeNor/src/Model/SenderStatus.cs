/*
 * Holds a sender's JSON status, meaning whether it is available for exchange and its list of bean
 * samples, and raises PropertyChanged when either property is replaced.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace GalbeNor.Model
{
    public class SenderStatus : INotifyPropertyChanged
    {
        public bool _status;

        [JsonProperty("availableForExchange")]
        public bool Status
        {
            get => _status;
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Only replacing the whole list notifies; adding or removing samples in it raises nothing,
        /// and per-sample changes come from each SenderBeanSample.
        /// </summary>
        public List<SenderBeanSample> _beans;

        [JsonProperty("beanSamples")]
        public List<SenderBeanSample> Beans
        {
            get => _beans;
            set
            {
                _beans = value;
                OnPropertyChanged("Beans");
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
