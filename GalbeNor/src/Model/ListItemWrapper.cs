/*
 * Wraps one list item of any type together with per-row UI state (a chosen date, a chosen number,
 * a photo path, and editable and processable flags) so a data-bound view can track that state
 * apart from the item. Every property except Index raises PropertyChanged through
 * OnPropertyChanged when set. The two commands let a view push a date or a number in through those
 * same setters.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Prism.Commands;

namespace GalbeNor.Model
{
    public class ListItemWrapper<T> : INotifyPropertyChanged
    {
        private T _item;
        private DateTime? _selectedDate;
        private int? _selectedNumber;
        private string _photoPath;
        private bool _itemEditable;
        private bool _itemProcessable;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Plain auto-property: changing Index raises no PropertyChanged, so bindings will not see
        /// a new value after their first read.
        /// </summary>
        public int Index
        {
            get;
            set;
        }
        
        public T Item
        {
            get { return _item; }
            set
            {
                _item = value;
                OnPropertyChanged("Item");
            }
        }

        public DateTime? SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                _selectedDate = value;
                OnPropertyChanged("SelectedDate");
            }
        }

        public int? SelectedNumber
        {
            get { return _selectedNumber; }
            set
            {
                _selectedNumber = value;
                OnPropertyChanged("SelectedNumber");
            }
        }

        public string PhotoPath
        {
            get => _photoPath;
            set
            {
                _photoPath = value;
                OnPropertyChanged("PhotoPath");
            }
        }

        public bool ItemEditable
        {
            get => _itemEditable;
            set
            {
                _itemEditable = value;
                OnPropertyChanged("ItemEditable");
            }
        }

        public bool ItemProcessable
        {
            get => _itemProcessable;
            set
            {
                _itemProcessable = value;
                OnPropertyChanged("ItemProcessable");
            }
        }
        
        /// <summary>
        /// Raises on each assignment, even when the new value equals the old one; the null check
        /// skips raising when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        ///// COMMANDS /////
        public ICommand ChangeDateCommand => 
            new DelegateCommand<DateTime?>(date => { SelectedDate = date; });

        /// <summary>
        /// Each read of these command properties builds a new DelegateCommand; the parameter may be
        /// null, which clears the selection through the setter.
        /// </summary>
        public ICommand ChangeNumberCommand =>
            new DelegateCommand<int?>(number => { SelectedNumber = number; });
        ///// COMMANDS /////
    }
}
