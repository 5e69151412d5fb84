/*
 * Extends DeviceInfo with one Controller field and an observable collection of Controller items.
 */
using System.Collections.ObjectModel;

namespace Motion18E.Model._18P
{
    public class ControllerInfo : DeviceInfo
    {
        private Controller referSelectedItem;

        private ObservableCollection<Controller> referenceList;
    }
}
