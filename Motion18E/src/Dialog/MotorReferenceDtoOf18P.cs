/*
 * Bindable pair of a motor family key and its list of 18P motors.
 */
using Motion18E.Model._18P;
using Prism.Mvvm;
using System.Collections.Generic;

namespace Motion18E.Dialog
{
    public class MotorReferenceDtoOf18P : BindableBase
    {
        private string motorFamilyKey;
        private List<Motor> motorReferenceList;
    }
}
