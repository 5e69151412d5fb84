/*
 * Holds the state of the 18P device page, which Prism navigation pairs with View18P. It has the
 * same drive, motor and firmware selection fields and device list as the 18E page, plus motion
 * sequence state: data sets, data set numbers, a start type, a monitor timer and eight commands.
 * The module's factory supplies the repository from the container singleton. Its two overrides
 * forward collection setup to CreateDigitalInputOutputCollections and
 * CreateVisualizationAndSettingCollections.
 */
using LogView.Logger;
using Motion18E.Model;
using Motion18E.Model._18P;
using Motion18E.Model.Project;
using Motion18E.Repositories;
using Motion18E.Services;
using Motion18E.Views;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using ProjectManager;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows.Controls;

namespace Motion18E.ViewModels
{
    public class View18PViewModel : BaseViewModel, INavigationAware
    {
        #region start type enumuration
        /// <summary>
        /// The trigger ways to start motion sequence
        /// </summary>
        public enum StartTypeEnum
        {
            /// <summary>
            /// The explicit values 0, 1 and 2 keep each start type's integer value fixed even if
            /// the members are reordered.
            /// </summary>
            SingleDataSet = 0,
            MotionSequence = 1,
            ContinuousMotionSequence = 2
        }
        #endregion

        /// <summary>
        /// Set by the module's factory from the shared singleton, so every instance of this view
        /// model uses the same repository object.
        /// </summary>
        internal M18PParamDataRepository dataRepository;

        /// <summary>
        /// One static logger, named "View18PViewModel", serves all instances.
        /// </summary>
        private static readonly ICommonLogger _logger = LoggerFactory.Create(nameof(View18PViewModel));

        private MotorInfo motorInfo = null;
        private ControllerInfo driveInfo = null;

        string[] motorSpecialParamsArray = null;

        private Controller previousDriveSelectedItem;
        private Motor previousMotorSelectedItem;
        /// <summary>
        /// Starts as a default pair with a null key and a null list, because KeyValuePair is a
        /// struct.
        /// </summary>
        private KeyValuePair<string, List<UpgradeVersionParameter>> previousFirmwareSelectedItem;

        /// <summary>
        /// Created eagerly, so bindings see an empty collection rather than null.
        /// </summary>
        private ObservableCollection<DeviceInfo> deviceList = new ObservableCollection<DeviceInfo>();

        #region Motion Sequence Related
        //error history register0,1,2
        private int ai1, ai2;

        //state register0,1,2,3
        private int aq1, aq2;

        /// <summary>
        /// Keep Checking the motion sequence execcution state
        /// </summary>
        private System.Timers.Timer MotionSequenceMonitorTimer;
        /// <summary>
        /// Is in motion sequence
        /// </summary>
        private bool inMotionSequenceProcess = false;
        /// <summary>
        /// Sequence or Continuous
        /// </summary>
        private bool isMotionSequenceMode = false;
        /// <summary>
        /// the Dataset number is in progress
        /// </summary>
        private int dataSetInProgressNo = 0;
        /// <summary>
        /// Datasets collection
        /// </summary>
        private ObservableCollection<DataSet> dataSetCol;
        /// <summary>
        /// number collection for dataset choose
        /// </summary>
        private ObservableCollection<int> dataSetNumberCol;

        /// <summary>
        /// the Seleted dataSet
        /// </summary>
        private int selectedDataSetNo;
        private int currentCopyDataSetNo;

        /// <summary>
        /// Defaults to SingleDataSet, the enum's zero value, until assigned.
        /// </summary>
        private StartTypeEnum startType;
        private bool motionSequenceStartTypeVisible;

        #endregion
        #region actions
        /// <summary>
        /// None of the eight commands has an initializer, so each one stays null until it is
        /// assigned.
        /// </summary>
        private DelegateCommand addDataSetCommand;
        private DelegateCommand deleteDataSetCommand;
        private DelegateCommand clearDataSetCommand;
        private DelegateCommand displayDataSetCommand;
        private DelegateCommand copyDataSetCommand;
        private DelegateCommand pasteDataSetCommand;
        private DelegateCommand eraseDataSetCommand;
        private DelegateCommand enableOvercurrentProtectionCommand;
        #endregion
        #region db validator states group
        private bool _isValidatingSuperAdmin;
        #endregion
        #region device info 

        private M18PDeviceInfo _deviceInfo;
        #endregion

        public override void InitDigitalInputOutput() => CreateDigitalInputOutputCollections();

        protected override void InitVisualizationAndSettingCol() => CreateVisualizationAndSettingCollections();
    }
}
