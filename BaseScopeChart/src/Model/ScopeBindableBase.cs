/*
 * Base for bindable models. Derived setters call OnPropertyChanged, which fills in the caller's
 * property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BaseScopeChart.Model
{
    public class ScopeBindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only if some handler is attached.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
