/*
 * Base type that exposes the PropertyChanged event for data binding; it declares no method that
 * raises it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BaseScopeChart.Model
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
