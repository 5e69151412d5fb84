/*
 * Bindable pair of a motor family key and its list of 18E motors.
 */
using Motion18E.Model._18E;
using Prism.Mvvm;
using System.Collections.Generic;

namespace Motion18E.Dialog
{
    public class MotorReferenceDtoOf18E : BindableBase
    {
        private string motorFamilyKey;
        private List<Motor> motorReferenceList;
    }
}
