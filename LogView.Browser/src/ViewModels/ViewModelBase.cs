using Prism.Mvvm;

namespace LogView.Browser.ViewModels
{
    /// <summary>
    /// Base of the browser's view models: SetProperty stores a value and raises PropertyChanged.
    /// </summary>
    public abstract class ViewModelBase : BindableBase
    {
    }
}
