/*
 * Drive name with its list of reference options, built on ViewModelBase.
 */
using System.Collections.Generic;

namespace Motion18E.Model
{
    public class DriveReference : ViewModelBase
    {
        private string driveName;
        private List<string> driveReferenceOptionList;
    }
}
