using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BaseScopeChart.Model
{
    public class ScopeBindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
