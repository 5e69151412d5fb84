/*
 * Holds the state of the 18E device page, which Prism navigation pairs with View18E. The module's
 * factory sets dataRepository right after construction. The class also keeps two fixed lists of
 * parameter codes, the drive, motor and firmware entries last selected, and a device list. Its two
 * overrides hand collection setup to CreateDigitalInputOutputCollections and
 * CreateVisualizationAndSettingCollections.
 */
using LogView.Logger;
using Motion18E.Model;
using Motion18E.Model._18E;
using Motion18E.Model.Project;
using Motion18E.Repositories;
using Motion18E.Services;
using Motion18E.Views;
using Prism.Regions;
using Prism.Services.Dialogs;
using ProjectManager;
using SerialPorts;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;

namespace Motion18E.ViewModels
{
    public class View18EViewModel : BaseViewModel, INavigationAware
    {
        /// <summary>
        /// Internal so the module's object initializer can set it. It holds the concrete repository
        /// class, which the factory gets by casting the resolved interface, so every instance
        /// shares that singleton.
        /// </summary>
        internal M18EParamDataRepository dataRepository;

        private static readonly ICommonLogger _logger;

        /// <summary>
        /// Nineteen distinct parameter codes. As an instance array, each view model holds its own
        /// copy, and seven of these codes also appear in modifyDefaultValueCodes.
        /// </summary>
        private string[] modifyUnitToRPMParamsCodes = new string[]
        {
            "m_fFiltVel",
            "m_lFilteredSpeed",
            "m_pMaxMechanicSpeedSetP",
            "m_pMoveHomeDistance",
            "m_pMoveNegative",
            "m_pMovePositive",
            "m_pMoveRelativeDistance",
            "m_pMuxSpeedIPIn",
            "m_pSMooth",
            "m_pSpeedSetP",
            "m_pSpeedSetPIn",
            "m_pSpeedSetPRampGen",
            "m_pSpeedTargetSpeedPos",
            "m_pSpeedTargetSpeedNeg",
            "m_pSpeedTargetSpeedPosAbsolute",
            "m_pSpeedTargetSpeedNegAbsolute",
            "m_pSpeedMoveVelocity",
            "m_pVelocitySetPoint",
            "m_wVelocityActual"
        };

        /// <summary>
        /// Fifty-three distinct parameter codes. Renaming any of the seven codes shared with
        /// modifyUnitToRPMParamsCodes means editing both lists, since neither refers to the other.
        /// </summary>
        private string[] modifyDefaultValueCodes = new string[]
        {
            "m_pResetMechanic",
            "m_pSpeedMoveVelocity",
            "m_pVelocitySetPoint",
            "m_wVelocityActual",
            "m_pMaxMechanicSpeedSetP",
            "m_pSpeedSetPIn",
            "m_pHomeFast",
            "m_pHomeFinal",
            "m_pSpeedTargetSpeedPos",
            "m_pSpeedTargetSpeedNeg",
            "m_pV1MeasureMax",
            "m_pPeriodTimeV1Max",
            "m_pAmplitudeGainCoeffX2",
            "m_pAmplitudeGainCoeffX1",
            "m_pAmplitudeGainCoeffX0",
            "m_pLowSpeedGainCoeff",
            "m_pHighSpeedGainCoeff",
            "m_pIntegGainCoeffX2",
            "m_pIntegGainCoeffX1",
            "m_pIntegGainCoeffX0",
            "m_pLoadInertiaRatioX2",
            "m_pLoadInertiaRatioX1",
            "m_pLoadInertiaRatioX0",
            "m_mMaxTorque",
            "m_pWarningTemp",
            "m_pErrorTemp",
            "m_pRatedTemp",
            "m_pMotorSpeedMaximum",
            "m_pDcBusVoltagemMax",
            "m_pDcBusVoltagemHM",
            "m_pDcBusVoltagemMin",
            "m_pDcBusVoltagemHMUnderVoltage",
            "m_pDcBusVoltagemHMOverVoltage",
            "m_pDcBusVoltage",
            "m_pNominalDCMainVoltage",
            "m_pUndervoltageThresholdAC",
            "m_pMinAbsoluteDCMainVoltage",
            "m_pMaxAbsoluteDCMainVoltage",
            "m_pOvervoltageThreshold",
            "m_pHighMainsVoltageThreshold",
            "m_pOvervoltageThresholdDC",
            "m_pMaxMainPowerONDCMainVoltage",
            "m_pLowVoltageThreshold",
            "m_pUAutoThreshold",
            "m_pPhysicalHardLimitN",
            "m_pPhysicalHardLimitP",
            "m_l32FilteredCurrent",
            "m_pCurrentIN",
            "m_pCurrentMax",
            "m_pNominalCurrentIN",
            "m_pVelocityIN",
            "m_pMaxCurrentIN",
            "m_pLoadEstimationDelayTime"
        };

        private MotorInfo motorInfo = null;
        private ControllerInfo driveInfo = null;

        string[] motorSpecialParamsArray = null;

        /// <summary>
        /// The last chosen drive, motor and firmware entry. The firmware pair starts as a default
        /// KeyValuePair with a null key and a null list, because KeyValuePair is a struct.
        /// </summary>
        private Controller previousDriveSelectedItem;
        private Motor previousMotorSelectedItem;
        private KeyValuePair<string, List<UpgradeVersionParameter>> previousFirmwareSelectedItem;

        /// <summary>
        /// Created at construction, so bindings see an empty collection rather than null until
        /// devices are added.
        /// </summary>
        private ObservableCollection<DeviceInfo> deviceList = new ObservableCollection<DeviceInfo>();


        #region db validator states group
        private bool _isValidatingSuperAdmin;
        #endregion
        #region device info

        private M18EDeviceInfo _deviceInfo;
        #endregion

        public override void InitDigitalInputOutput() => CreateDigitalInputOutputCollections();

        protected override void InitVisualizationAndSettingCol() => CreateVisualizationAndSettingCollections();
        #region group parameters by category
        /// <summary>
        /// Wraps one LINQ grouping of Parameter objects under a string key. It is sealed and
        /// private, so only this view model can create it.
        /// </summary>
        private sealed class ParameterGroup
        {
            public IGrouping<string, Parameter> groupParameters;
        }
        #endregion
    }
}
