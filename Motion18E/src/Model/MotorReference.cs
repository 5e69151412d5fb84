/*
 * Motor name with its list of reference options, built on ViewModelBase.
 */
using System.Collections.Generic;

namespace Motion18E.Model
{
    public class MotorReference : ViewModelBase
    {
        private string motorName;
        private List<string> motorReferenceOptionList;
    }
}
