/*
 * Holds a titled list of parameter rows for data binding.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Motion18E.Model
{
    public class ParameterInfo:INotifyPropertyChanged
    {
        private string title;
        private ObservableCollection<ParameterList> data;
        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            get => title;
            // Raises PropertyChanged on every set, even when the value is unchanged.
            set { title = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title))); }
        }

        public ObservableCollection<ParameterList> Data
        {
            get => data;
            // Only replacing the whole collection raises this. Adds and removes inside it are
            // reported by the ObservableCollection itself.
            set { data = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Data))); }
        }
    }
}
