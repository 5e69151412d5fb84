/*
 * Bindable tab item name paired with a collection of error history parameters.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace Motion18E.Model
{
    public class FaultInErrorMemory : BindableBase
    {
        private string tabItemName;
        private ObservableCollection<ErrorHistoryParameter> faultParas;
    }
}
