/*
 * Extends DeviceInfo with one Motor field and an observable collection of Motor items.
 */
using System.Collections.ObjectModel;

namespace Motion18E.Model._18P
{
    public class MotorInfo : DeviceInfo
    {
        private Motor referSelectedItem;

        private ObservableCollection<Motor> referenceList;
    }
}
