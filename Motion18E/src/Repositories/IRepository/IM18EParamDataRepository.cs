/*
 * Declares the read operations on the 18E parameter database: version lists, the parameters of one
 * version, controllers and motors found by reference, parameters grouped for display, scope
 * signals, error and warning signals, localization strings, faults, and string arrays built from a
 * controller or a motor.
 */
using System.Collections.Generic;
using Motion18E.Model;
using Motion18E.Model._18E;

namespace Motion18E.Repositories.IRepository
{
    public interface IM18EParamDataRepository
    {
        List<string> GetVersions();
        List<Parameter> GetBaseParameters();
        List<UpgradeVersionParameter> GetUpgradeVersionParameters();
        List<Controller> GetControllers();
        List<Motor> GetMotors();
        List<Parameter> GetParametersByVersion(string version);
        /// <summary>
        /// In the implementation shown, this returns null when no controller carries the given
        /// reference.
        /// </summary>
        Controller GetControllerByRef(string driveRef);
        Motor GetMotorByRef(string motorRef);
        List<ParameterInfo> GetParameterInfos();
        List<ChannelAndTrigger> GetScopeChannelAndTriggers();
        List<ErrorSignal> GetErrorSignals();
        List<WarningSignal> GetWarningSignals();
        List<Localization> GetLocalizationStrings();
        List<Fault> GetFaults();
        Dictionary<string, List<UpgradeVersionParameter>> GetUpgradeVersionParametersDic();
        /// <summary>
        /// The implementation returns the private field values in declaration order, so any index
        /// into the array depends on that order.
        /// </summary>
        string[] GetControllerParameterStringArray(Controller controller);
        string[] GetMotorParameterStringArray(Motor motor);
    }
}
