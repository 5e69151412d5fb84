/*
 * Abstract base that declares PropertyChanged for change notification.
 */
using System.ComponentModel;

namespace Motion18E.Model
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
