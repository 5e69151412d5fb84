using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Motion18E.Model
{
    public class ParameterInfo:INotifyPropertyChanged
    {
        private string title;
        private ObservableCollection<ParameterList> data;
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
