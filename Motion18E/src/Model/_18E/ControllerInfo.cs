/*
 * Adds a selected controller and its reference list to DeviceInfo.
 */
using Prism.Mvvm;

namespace Motion18E.Model._18E
{
    public class ControllerInfo : DeviceInfo
    {
        private Controller referSelectedItem;
        private System.Collections.ObjectModel.ObservableCollection<Controller> referenceList;
    }
}
