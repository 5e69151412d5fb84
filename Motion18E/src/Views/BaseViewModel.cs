using LogView.Logger;
using MaterialDesignThemes.Wpf;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Motion18E.ScopeControl;
using ProjectManager;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.InteropServices.Marshalling;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Motion18E.Model;

namespace Motion18E.Views
{
    public abstract class BaseViewModel : BindableBase
    {
        #region InitParam

        private readonly int ParameterDataGridColumnCount;

        /// <summary>
        /// 事件聚合器 用于事件发布与订阅
        /// </summary>
        protected readonly IEventAggregator eventAggregator;

        /// <summary>
        /// 对话框服务
        /// </summary>
        protected readonly IDialogService dialogService;

        /// <summary>
        /// 区域管理器 用于区域的创建
        /// </summary>
        private readonly IRegionManager regionManager;

        private readonly object SerialLocker;
        private readonly object IsNeedMonitorLocker;
        private readonly object IsNeedDownLoadLocker;

        /// <summary>
        /// 字符串分割 冒号
        /// </summary>
        public string[] colonSeparators = new string[] { ":" };

        /// <summary>
        /// 无电机选择时的5个字符串 1.驱动器参考 2.电机参考 3.功率 4.最大转速 5.最大电流
        /// </summary>
        public readonly string noMotorSelectedStr;

        /// <summary>
        /// 监控线程
        /// </summary>
        private Thread monitorThread;
        /// <summary>
        /// 示波器线程
        /// </summary>
        private Thread scopeThread;

        /// <summary>
        /// 快捷键按钮命令
        /// </summary>
        private ICommand hotKeyCommand;
        /// <summary>
        /// ViewModel命令
        /// </summary>
        private ICommand viewModelCommand;

        /// <summary>
        /// 切换页面变量
        /// </summary>
        private bool inDisplay = false;

        /// <summary>
        /// 1代表V2 2代表V3
        /// </summary>
        private DeviceType currentDeviceType;
        private Motion18E.Model.ProjectConfig projectConfig;
        /// <summary>
        /// 获取驱动器类型
        /// </summary>
        public DeviceType CurrentDeviceType
        {
            get { return currentDeviceType; }
            set
            {
                currentDeviceType = value;
            }
        }

        /// <summary>
        /// projectConfig
        /// </summary>
        public Motion18E.Model.ProjectConfig ProjectConfig
        {
            get { return projectConfig; }
            set { projectConfig = value; }
        }

        /// 变量名
        private string currentDeviceTypeStr;
        private static readonly ICommonLogger _logger;

        #endregion
        private bool isSuperAdministrator;

        /// 翻译字体
        protected string tranRPMUnit;
        protected string tranMSUnit;
        protected string tranUSRPUnit;
        protected string tranPulseUnit;
        protected string tranUSRVUnit;
        protected string tranUSRAUnit;

        //是否需要兼容变量名转换
        private bool isNeedCompatibilityConvert;

        private ICommand projectCommand;
        //组态工程文件名
        private string projectFileName;

        //组态工程完整路径
        private string projectFilePath;

        //组态工程描述
        private string projectDescription;

        //组态工程信息框是否可见
        private Visibility projectInfoVisibility;

        //最近打开
        ObservableCollection<RecentlyRecord> recentlyRecords;

        ///当前页面打开的组态工程
        protected ProjectStructure currentProject;
        //整个项目的原始数据结构,用于比较文件是否保存
        protected string originalProjectJson;
        //获取当前打开的文件信息
        protected string curProjectPath;

        //判断是否已经读取到了工程文件 
        private bool isLoadProject;

        #region ProjectCommand
        private ICommand projectViewCommand;
        //newProject 命令
        private ICommand newProjectCommand;
        //SaveProject 命令
        private ICommand saveProjectCommand;
        //打开工程
        private ICommand openProjectCommand;
        //选项界面中的存储最近打开的工程
        private ICommand saveRecentProjectCommand;
        //用来保存原始工程数据以便后续判断内容是否变化
        protected ProjectStructure backupData;
        //LISTVIEW click命令
        private ICommand listViewClickCommand;
        //LISTVIEW双击命令
        private ICommand listViewDoubleClickCommand;
        //右键删除
        private ICommand deleteRecentProjectCommand;

        /// <summary>
        /// 完整的固件版本字符串
        /// </summary>
        private string fullFirmwareVersion;
        private string firmwareVersion;
        private string firmwareVersionSuffix;

        /// <summary>
        /// 项目视图:驱动器型号
        /// </summary>
        private string driveReference;

        /// <summary>
        /// 项目视图:电机型号
        /// </summary>
        private string motorReference;

        /// <summary>
        /// 后续逻辑是否有权限弹出警告消息框
        /// </summary>
        protected bool isShowWarningMsg;
        #endregion
        #region SerialCommand
        private bool isDeviceConnect;

        /// <summary>
        /// 驱动器当前的型号
        /// </summary>
        protected string deviceDriveReference;
        /// <summary>
        /// 驱动器当前的固件版本号
        /// </summary>
        protected string deviceFirmwareVersion;
        /// <summary>
        /// 驱动器当前的电机型号
        /// </summary>
        protected string deviceMotorReference;

        /// <summary>
        /// 驱动器当前的固件后缀版本号
        /// </summary>
        protected string deviceFirmVersionSuffix;
        //连接断开设备按钮命令
        private DelegateCommand connectCommand;

        /// <summary>
        /// 通讯连接前工程序列化的Json数据 主要用于判断PDO发送列表是否被修改
        /// </summary>
        private string backupBeforeConnectProjectJson;

        //串口号
        private string selectPortName;
        //奇偶校验
        private string selectParityType;
        //波特率
        private string selectBaudRate;
        //停止位
        private string selectStopBits;
        //数据位
        private string selectDataMode;
        //重试次数
        private string selectRetry;
        //超时时间
        private int serialTimeout;
        //池化总线地址
        private int fieldbusAddress;
        //是否需要将参数下载到驱动器
        private bool isStoreParameterToDevice;
        //串口号列表
        private ObservableCollection<string> portNameList;
        //刷新串口命令
        private DelegateCommand refreshPortCommand;
        #endregion

        #region MotorStatic
        //额定功率
        private string nominalPower;
        //额定转速
        private string nominalVelocity;
        //额定电流
        private string nominalCurrent;
        //额定转矩
        private string nominalTorque;
        //最大转速
        private string maximumVelocity;
        //最大电流
        private string maximumCurrent;
        //最大转矩
        private string maximumTorque;
        //惯量比
        private string motorInertia;
        //转动惯量
        private string momentInertia;
        //转动惯量描述
        private string momentInertiaLocalizedStr;
        //抱闸
        private string holdingBrake;
        //抱闸描述
        private string holdingBrakeLocalizedStr;
        //反馈系统
        private string encoderSystem;
        //反馈系统描述
        private string encoderSystemLocalizedStr;
        //驱动接口
        private string driveInterface;
        //驱动接口描述
        private string driveInterfaceLocalizedStr;
        //持续电流
        private string continuousCurrent;
        //输入电压
        private string inputVoltage;
        //最大输出
        private string maximumOutput;

        #endregion

        #region Parameter
        /// <summary>
        /// 简化版界面与切换界面共用
        /// </summary>
        private int _mainTabSelectIndex = 0;
        private int _parameterTabSelectIndex = 0;
        int _operationTabSelectIndex = 0;

        private ObservableCollection<string> parameterNameList;

        private ObservableCollection<ParameterInfo> parameterInfos;
        public bool isNeedDownLoadParameter;
        #endregion

        #region Operation
        //当前选中的参数逻辑地址
        protected string currentEditLogicalAddress;
        //备份参数Value
        protected string currentEditValue;
        private DelegateCommand<RoutedEventArgs> parameterBeginEditCommand;
        private DelegateCommand<RoutedEventArgs> parameterEndEditCommand;
        private DelegateCommand<RoutedEventArgs> parameterKeyDownCommand;
        protected long jogAccelerationWriteValue;//写进驱动器里的Jog加速度参数
        protected long jogDecelerationWriteValue;//写进驱动器里的Jog减速度参数
        #region Jog
        private int jogVelocity;
        private double jogAcceleration;
        private double jogDeceleration;
        private int jogNegative;
        private int jogCurrentPosition;
        private int jogPositive;
        private int jogCycle;
        private int jogRepeats;
        private int jogDistance;
        #endregion

        #region Point to Point
        private bool isJogCycleEnable;
        private bool isJogDistanceEnable;
        private bool isJogRepeatsEnable;
        #endregion
        #region Unit
        private string jogVelocityUnit;
        private string accelerationUnit;
        private string decelerationUnit;
        private string jogCurrentPositionUnit;
        private string accelDecelConversionTips;

        #endregion  
        private string halt;

        #region Current Access
        private string curAccessInfo;
        private string curDeviceCommand;
        private string actualOperatingMode;
        private string referencePoint;
        #endregion
        #endregion

        #region MotionProcess        
        bool IsNegative = false;

        /// <summary>
        /// Jog正转运动
        /// </summary>
        private DelegateCommand jogPositiveCommand;
        /// <summary>
        /// Jog正转速度设置
        /// </summary>
        private DelegateCommand<RoutedEventArgs> jogPositiveVelocityCommand;
        /// <summary>
        /// Jog反转速度设置
        /// </summary>
        private DelegateCommand<RoutedEventArgs> jogNegativeVelocityCommand;
        /// <summary>
        /// Point To Point
        /// </summary>
        private DelegateCommand pointToPointCommand;
        /// <summary>
        /// N step
        /// </summary>
        private DelegateCommand nStepCommand;
        public bool isNStep = false;
        /// <summary>
        /// Stop Motion
        /// </summary>
        private DelegateCommand stopMotionCommand;
        /// <summary>
        /// Halt
        /// </summary>
        private DelegateCommand haltCommand;
        /// <summary>
        /// Jog加速度
        /// </summary>
        private DelegateCommand<RoutedEventArgs> jogAccelerationCommand;
        /// <summary>
        /// Jog减速度
        /// </summary>
        private DelegateCommand jogDecelerationCommand;
        /// <summary>
        /// 回原点
        /// </summary>
        private DelegateCommand homingCommand;
        /// <summary>
        /// 寻找原点偏移量
        /// </summary>
        private DelegateCommand<RoutedEventArgs> homingSwitchCommand;
        /// <summary>
        /// 找到零点偏移量
        /// </summary>
        private DelegateCommand homingMovingAwayCommand;
        /// <summary>
        /// 堵转时间
        /// </summary>
        private DelegateCommand homingBlockingTimeCommand;
        /// <summary>
        /// 转矩时间
        /// </summary>
        private DelegateCommand<RoutedEventArgs> homingTorqueTimeCommand;
        /// <summary>
        /// 超时时间
        /// </summary>
        private DelegateCommand homingTimeoutCommand;
        /// <summary>
        /// 继续回零点 没有对应的界面元素点击 但是响应了键盘的回车键 弃用
        /// </summary>
        private DelegateCommand continueHomingCommand;

        protected int homingSwitchWriteValue;
        protected int homingMovingAwayWriteValue;
        private double homingSwitch;
        private double homingMovingAway;
        private double homingBlockingTime;
        private double homingTorqueTime;
        private double homingTimeout;
        private string selectHomingMethod;
        private int selectHomingMethodIndex;
        private double homingPosition;
        private string homingSwitchUnit;
        private string homingMovingAwayUnit;
        private string homingPositionUnit;
        private List<string> homingMethodList;

        /// <summary>
        /// "P2P right" 单位前进
        /// </summary>
        private DelegateCommand p2pForwardCommand;
        /// <summary>
        /// "P2P left" 单位后退
        /// </summary>
        private DelegateCommand p2pBackwardCommand;
        /// <summary>
        /// Dynamic control motor is move
        /// </summary>
        private DelegateCommand dynamicMoveCommand;
        /// <summary>
        /// P2P加速度设置
        /// </summary>
        private DelegateCommand<RoutedEventArgs> p2pAccelerationCommand;
        /// <summary>
        /// P2P减速度设置
        /// </summary>
        private DelegateCommand p2pDecelerationCommand;
        /// <summary>
        /// 速度操作 运动命令
        /// </summary>
        private DelegateCommand velocityMoveCommand;
        /// <summary>
        /// 速度操作 速度调整
        /// </summary>
        private DelegateCommand<RoutedEventArgs> velocityAdjustCommand;
        /// <summary>
        /// 速度曲线调整 Infinite
        /// </summary>
        private DelegateCommand velocityProfileInfiniteCommand;
        /// <summary>
        /// 速度曲线调整 Triangular
        /// </summary>
        private DelegateCommand velocityProfileTriangularCommand;
        /// <summary>
        /// 速度操作 加速度调整
        /// </summary>
        private DelegateCommand<RoutedEventArgs> velocityAccelerationCommand;
        /// <summary>
        /// 速度操作 减速度调整
        /// </summary>
        private DelegateCommand velocityDecelerationCommand;
        /// <summary>
        /// DF按钮 速度操作 Del Set Points
        /// </summary>
        private DelegateCommand velocityDeleteSetPointsCommand;
        /// <summary>
        /// 速度操作 加速度调整函数
        /// </summary>
        private DelegateCommand<RoutedEventArgs> velocityAccelerationFunctionCommand;
        /// <summary>
        /// 位置操作 运行命令
        /// </summary>
        private DelegateCommand positionRunCommand;
        /// <summary>
        /// 位置操作 Add Target Points
        /// </summary>
        private DelegateCommand positionAddTargetPointsCommand;
        /// <summary>
        /// 位置操作 速度调整函数
        /// </summary>
        private DelegateCommand<RoutedEventArgs> positionVelocityFunctionCommand;
        /// <summary>
        /// 位置操作 加速度调整
        /// </summary>
        private DelegateCommand positionAccelerationCommand;
        /// <summary>
        /// 位置操作 减速度调整
        /// </summary>
        private DelegateCommand positionDecelerationCommand;
        /// <summary>
        /// 位置操作 加速度调整函数
        /// </summary>
        private DelegateCommand<RoutedEventArgs> positionAccelerationFunctionCommand;
        /// <summary>
        /// 直流电电压
        /// </summary>
        private DelegateCommand dcVoltageCommand;
        /// <summary>
        /// 直流电电流
        /// </summary>
        private DelegateCommand dcCurrentCommand;

        protected long positionTargetVelocityWriteValue;//写进驱动器里的 Position Operation目标速度
        private double positionTargetVelocity;
        private double positionTargetPosition;
        private bool isVelocityPositionRelative;

        private string positionTargetVelocityUnit;
        private string positionTargetPositionUnit;
        /// <summary>
        /// 位置操作 运动命令
        /// </summary>
        private DelegateCommand positionMoveCommand;
        /// <summary>
        /// 位置操作 单位前进
        /// </summary>
        private DelegateCommand positionForwardCommand;
        /// <summary>
        /// 位置操作 单位左走
        /// </summary>
        private DelegateCommand<RoutedEventArgs> positionLeftCommand;
        /// <summary>
        /// 扭矩操作 斜坡调整函数
        /// </summary>
        private DelegateCommand torqueSlopeFunctionCommand;
        /// <summary>
        /// 扭矩操作 单位前进
        /// </summary>
        private DelegateCommand torqueForwardCommand;
        /// <summary>
        /// 扭矩操作 单位左走
        /// </summary>
        private DelegateCommand<RoutedEventArgs> torqueLeftCommand;
        /// <summary>
        /// Dynamic control engine movement //控制速率//速度操作 运动命令
        /// </summary>
        private DelegateCommand velocityControlCommand;
        /// <summary>
        /// DF按钮 Del Control Points
        /// </summary>
        private DelegateCommand deleteControlPointsCommand;

        protected long velocityTargetVelocityWriteValue;//写进驱动器里的Velocity Operation目标速度
        private double velocityTargetVelocity;
        private int selectVelocityProfile;
        private string targetVelocityUnit;
        /// <summary>
        /// 速度操作 速度调整
        /// </summary>
        private DelegateCommand<RoutedEventArgs> velocityTargetVelocityCommand;
        /// <summary>
        /// DF按钮 Del Set Points
        /// </summary>
        private DelegateCommand targetVelocityDeleteSetPointsCommand;
        /// <summary>
        /// 保存速度操作中当前 Infinite
        /// </summary>
        private DelegateCommand saveVelocityInfiniteCommand;
        /// <summary>
        /// 速度曲线调整 Infinite
        /// </summary>
        private DelegateCommand velocityInfiniteCommand;
        /// <summary>
        /// 速度曲线调整 Triangular
        /// </summary>
        private DelegateCommand velocityTriangularCommand;
        /// <summary>
        /// DF按钮 Del Control Points
        /// </summary>
        private DelegateCommand velocityDeleteControlPointsCommand;

        private double torqueSlopeSetting;
        private int torqueDecelerationVelocity;
        private int torqueMaxVelocity;
        private double targetTorque;
        private int selectTorqueProfile;

        private string torqueMaxVelocityUnit;
        /// <summary>
        /// 扭矩操作 斜坡调整函数
        /// </summary>
        private DelegateCommand<RoutedEventArgs> torqueSlopeCommand;
        /// <summary>
        /// Dynamic control engine movement //控制速率//扭矩操作 运动命令
        /// </summary>
        private DelegateCommand torqueMoveCommand;
        /// <summary>
        /// DF按钮 Del Set Points
        /// </summary>
        private DelegateCommand torqueDeleteSetPointsCommand;
        /// <summary>
        /// 扭矩操作 减速斜率调整
        /// </summary>
        private DelegateCommand<RoutedEventArgs> torqueDecelerationSlopeCommand;
        /// <summary>
        /// 扭矩操作 减速速度调整
        /// </summary>
        private DelegateCommand torqueDecelerationVelocityCommand;
        /// <summary>
        /// 扭矩操作 最大速度调整
        /// </summary>
        private DelegateCommand torqueMaxVelocityCommand;
        /// <summary>
        /// 保存速度操作中当前 Infinite
        /// </summary>
        private DelegateCommand saveTorqueInfiniteCommand;
        /// <summary>
        /// 速度曲线调整 Infinite
        /// </summary>
        private DelegateCommand<RoutedEventArgs> torqueInfiniteCommand;
        /// <summary>
        /// 速度曲线调整 Triangular
        /// </summary>
        private DelegateCommand torqueTriangularCommand;
        /// <summary>
        /// 扭矩操作 减速斜率调整
        /// </summary>
        private DelegateCommand torqueDecelerationSlopeAdjustCommand;
        /// <summary>
        /// 扭矩操作 减速速度调整
        /// </summary>
        private DelegateCommand torqueDecelerationVelocityAdjustCommand;
        /// <summary>
        /// 扭矩操作 最大速度调整
        /// </summary>
        private DelegateCommand torqueMaxVelocityAdjustCommand;
        #endregion


        // 1代表经典界面 2代表详细界面 3代表平板模式  4.代表调试界面
        private int tuningModeType;
        private int tuningTabSelectIndex;

        private DelegateCommand<RoutedEventArgs> tuningModeCommand;
        private DelegateCommand<RoutedEventArgs> tuningTabCommand;


        #region Scope界面下的参数监控
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand1;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand2;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand3;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand4;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand5;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand6;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand7;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand8;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand9;
        DelegateCommand<RoutedEventArgs> scopeMonitorCommand10;
        private DelegateCommand<RoutedEventArgs> scopeMonitorCommand11;
        #endregion
        private DelegateCommand easyTuningStartCommand;
        private DelegateCommand easyTuningStopCommand;

        /// <summary>
        /// EasyTuning转矩监控延时
        /// </summary>
        private System.Timers.Timer EasyTuningTimer;
        /// <summary>
        /// 调整状态
        /// </summary>
        private TuningStateEnum tuningState;
        //调整参数进度
        private int easyTuningProgressValue;
        /// <summary>
        /// 开启Tuning状态
        /// </summary>
        private bool isEasyTuningStart;
        //位置增益 1
        private double tuningPositionGain1;
        // 速度增益1
        private double tuningVelocityGain1;
        //积分时间1
        private double tuningIntegralActionTime1;
        //前馈
        private double tuningFeedForwardControl1;
        //速度滤波器1
        private double tuningVelocityFilter1;
        //电流滤波器1
        private double tuningCurrentFilter1;
        //阻尼比1
        private double tuningFrictionGain1;
        //位置增益 3
        private double tuningPositionGain3;
        // 速度增益3
        private double tuningVelocityGain3;
        //积分时间3
        private double tuningIntegralActionTime3;
        //速度滤波器3
        private double tuningVelocityFilter3;
        //电流滤波器3
        private double tuningCurrentFilter3;
        //负载惯量
        private double tuningMomentOfInertia;
        //2种增益切换时满足的条件
        private double tuningKundendienst1;
        //2种增益切换时满足的条件
        private double tuningKundendienst2;
        //摩擦力转矩
        private double tuningFrictionTorque;
        //恒负载力
        private double tuningConstantLoad;

        //简化版扭矩操作界面 下载本页面所有参数到驱动器类型
        private DelegateCommand torqueDownloadAllCommand;
        //简化版扭矩操作界面 当前页面下的参数下载到驱动器
        private DelegateCommand torqueDownloadCommand;
        //简化版速度操作界面 斜坡调整 函数 应对不同下拉项的调整
        private DelegateCommand<RoutedEventArgs> simpleVelocityRampCommand;
        //简化版速度操作界面 下载到驱动器
        private DelegateCommand simpleVelocityDownloadCommand;
        //简化版速度操作界面 上传参数函数
        private DelegateCommand simpleVelocityUploadCommand;
        //简化版位置操作界面 斜坡调整 函数 应对不同下拉项的调整
        private DelegateCommand<RoutedEventArgs> simplePositionRampCommand;
        //简化版位置操作界面 下载到驱动器
        private DelegateCommand simplePositionDownloadCommand;
        //简化版位置操作界面 上传参数函数
        private DelegateCommand simplePositionUploadCommand;

        //速度模式下 EASYTUNING1 斜坡Slope调整
        private DelegateCommand<RoutedEventArgs> velocityTuningSlopeCommand;
        //速度模式下 EASYTUNING2 斜坡Deceleration调整
        private DelegateCommand velocityTuningDecelerationCommand;
        //速度模式下 EASYTUNING3 斜坡Target Velocity调整
        private DelegateCommand velocityTuningTargetVelocityCommand;
        //速度模式下 EASYTUNING1 Ramp Slope调整
        private DelegateCommand<RoutedEventArgs> velocityTuningRampSlopeCommand;
        //速度模式下 EASYTUNING2 Ramp Deceleration调整
        private DelegateCommand velocityTuningRampDecelerationCommand;
        //速度模式下 EASYTUNING3 Output调整
        private DelegateCommand velocityTuningOutputCommand;
        //速度模式下 EasyTuning1 单位前进
        private DelegateCommand<RoutedEventArgs> velocityTuningForwardCommand;
        //速度模式下 EasyTuning2 单位左走
        private DelegateCommand velocityTuningLeftCommand;
        //速度模式下 EasyTuning3 的flat
        private DelegateCommand velocityTuningFlatCommand;

        //位置模式下 EASYTUNING1 斜坡Slope调整
        private DelegateCommand<RoutedEventArgs> positionTuningSlopeCommand;
        //位置模式下 EASYTUNING2 斜坡Deceleration调整
        private DelegateCommand positionTuningDecelerationCommand;
        //位置模式下 EASYTUNING3 斜坡Target Velocity调整
        private DelegateCommand positionTuningTargetVelocityCommand;
        //位置模式下 EASYTUNING1 Ramp Slope调整
        private DelegateCommand<RoutedEventArgs> positionTuningRampSlopeCommand;
        //位置模式下 EASYTUNING2 Ramp Deceleration调整
        private DelegateCommand positionTuningRampDecelerationCommand;
        //位置模式下 EASYTUNING3 Output调整
        private DelegateCommand positionTuningOutputCommand;
        //位置模式下 EasyTuning1 单位前进
        private DelegateCommand<RoutedEventArgs> positionTuningForwardCommand;
        //位置模式下 EasyTuning2 单位左走
        private DelegateCommand positionTuningLeftCommand;
        //位置模式下 EasyTuning3 的flat
        private DelegateCommand positionTuningFlatCommand;
        //扭矩模式下 EASYTUNING1 斜坡Slope调整
        private DelegateCommand<RoutedEventArgs> torqueTuningSlopeCommand;
        //扭矩模式下 EASYTUNING2 斜坡Deceleration调整
        private DelegateCommand torqueTuningDecelerationCommand;
        //扭矩模式下 EASYTUNING3 斜坡Target Velocity调整
        private DelegateCommand torqueTuningTargetVelocityCommand;
        //扭矩模式下 EASYTUNING1 Ramp Slope调整
        private DelegateCommand<RoutedEventArgs> torqueTuningRampSlopeCommand;
        //扭矩模式下 EASYTUNING2 Ramp Deceleration调整
        private DelegateCommand torqueTuningRampDecelerationCommand;
        //扭矩模式下 EASYTUNING3 Output调整
        private DelegateCommand torqueTuningOutputCommand;
        //扭矩模式下 EasyTuning1 单位前进
        private DelegateCommand<RoutedEventArgs> torqueTuningForwardCommand;
        //扭矩模式下 EasyTuning2 单位左走
        private DelegateCommand torqueTuningLeftCommand;
        //扭矩模式下 EasyTuning3 的flat
        private DelegateCommand torqueTuningFlatCommand;

        //Easy Tuning界面 更新按钮 不写入参数到EEPROM
        private DelegateCommand<RoutedEventArgs> easyTuningUpdateCommand;
        //Easy Tuning界面 重置按钮 不写入参数到EEPROM
        private DelegateCommand easyTuningResetCommand;
        //Easy Tuning界面 写入EEPROM
        private DelegateCommand easyTuningWriteEepromCommand;

        /// <summary>
        /// EasyTuning转矩监控延时
        /// </summary>
        private System.Timers.Timer ComfortTuningTimer;
        /// <summary>
        /// 自动调谐
        /// </summary>
        private bool isComfortTuningStart;
        //调整参数进度
        private int comfortTuningProgressValue;

        private int tuningMovementDirectionIndex;//运动方向
        private double tuningSpeedTolerance;//速度容差
        private double tuningJumpSpeed;//跳跃速度
        private double tuningMoveRange;//移动范围
        private double tuningWaitingTime;//等待时间
        private double tuningGlobalGain;//整体增益
        private int tuningCoupleTypeIndex;//负载方式

        //刷新参数到驱动器
        private DelegateCommand refreshParameterCommand;

        //冲击电流设置函数
        private DelegateCommand<RoutedEventArgs> inrushCurrentCommand;
        //运动方向切换按钮 运行一次后开启下次运行必然是反方向运行 所以要设置适应“+”、“-”作为状态锁
        private DelegateCommand movementDirectionCommand;
        //运行 Jon motion
        private DelegateCommand runMotionCommand;

        //自动调谐界面 运动方向
        private DelegateCommand<RoutedEventArgs> comfortMovementDirectionCommand;
        //自动调谐界面 速度容差按钮 免费版无这个功能
        private DelegateCommand comfortSpeedToleranceCommand;
        //自动调谐界面 跳跃速度按钮
        private DelegateCommand comfortJumpSpeedCommand;
        //自动调谐界面 移动范围按钮 免费版无这个功能
        private DelegateCommand<RoutedEventArgs> comfortMoveRangeCommand;
        //自动调谐界面 等待时间按钮
        private DelegateCommand comfortWaitingTimeCommand;
        //自动调谐界面 整体增益按钮
        private DelegateCommand comfortGlobalGainCommand;
        //自动调谐界面 负载方式 免费版无这个功能
        private DelegateCommand<RoutedEventArgs> comfortCoupleTypeCommand;
        //自动调谐界面 运动方向
        private DelegateCommand comfortMovementDirectionAdjustCommand;
        //自动调谐界面 速度容差按钮 免费版无这个功能
        private DelegateCommand comfortSpeedToleranceAdjustCommand;
        //自动调谐界面 跳跃速度
        private DelegateCommand<RoutedEventArgs> comfortJumpSpeedAdjustCommand;
        //自动调谐界面 移动范围按钮 免费版无这个功能
        private DelegateCommand comfortMoveRangeAdjustCommand;
        //自动调谐界面 等待时间按钮
        private DelegateCommand comfortWaitingTimeAdjustCommand;
        //自动调谐界面 整体增益按钮
        private DelegateCommand comfortGlobalGainAdjustCommand;
        //自动调谐界面 负载方式 免费版无这个功能
        private DelegateCommand comfortCoupleTypeAdjustCommand;

        //升级客户端到完整版
        private DelegateCommand upgradeClientCommand;

        //用于定时攒xy轴的点
        private List<double> figurePointList;

        /// <summary>
        /// TracesTrigger是否激活
        /// </summary>
        private bool isShowScopeProgressBar;
        private bool isScopeStart;

        #region ScopePopup视图属性及字段
        //Scope 波形面板图例是否显示
        private bool scopeLegendVisible;

        // 缩放 & 平移弹窗是否可见
        private bool isZoomAndPanPopupOpen;
        // FFT Setting 弹窗是否可见
        private bool isFFTSettingPopupOpen;
        // Display Mode 弹窗是否可见
        private bool isDisplayModeSwitchPopupOpen;
        // Grid lines 弹窗是否可见
        private bool isGridLinesPopupOpen;
        // 帮助 弹窗是否可见
        private bool isHelpPopupOpen;
        //输入打开的文件路径
        private string scopeState;
        #endregion
        //通道配置列表
        private ObservableCollection<ChannelSelectionParam> channelSelectionParameters;
        //触发配置列表
        private ObservableCollection<ScopeTriggerParam> scopeTriggers;

        //FFT FilePath
        private FigureConfig configFile;

        //Scope 采样点个数
        private double[] figurePoints;
        private double[] figurePointsForCS;

        //Scope 采样模式
        private int samplingMode;
        //采样频率
        private int sampleRateSelectedIndex;
        //触发延时
        private int triggerDelaySelectedIndex;
        //滤波器长度
        private int filterSelectedIndex;
        //采集命令
        private DelegateCommand acquireCommand;
        //采样模式修改命令
        private DelegateCommand<string> samplingModeChangedCommand;
        //Scope数据准备
        private bool isScopeDataReady;

        #region Visualization

        private int visualizationIndex;
        /// <summary>
        /// visual 自定义功能 地址
        /// </summary>
        private int visualModbusAddress;
        /// <summary>
        /// visual 自定义功能 十进制 二进制 ...
        /// </summary>
        private string visualRawValue;
        /// <summary>
        /// visual 自定义功能 十六进制
        /// </summary>
        private string visualHexValue;
        /// <summary>
        /// visual 自定义功能 可选参数列表
        /// </summary>
        private ObservableCollection<VisualizationParameter> visualizationParameters;
        /// <summary>
        /// visual 自定义功能 选中参数列表
        /// </summary>
        private ObservableCollection<VisualizationParameter> selectedVisualizationParas;
        /// <summary>
        /// visual 自定义功能 可选setting列表
        /// </summary>
        private ObservableCollection<VisualizationSettingParameter> visualizationSettingParameters;
        /// <summary>
        /// visual 自定义功能 选中setting列表
        /// </summary>
        private ObservableCollection<VisualizationSettingParameter> selectedVisualizationSettingParas;

        //Visualization界面读变量按钮 命令
        private DelegateCommand readVisualCommand;
        //Visualization界面读变量按钮 命令
        private DelegateCommand readVisualSettingCommand;
        //Visualization界面 选中一个可选变量加入被选变量列表
        private DelegateCommand<RoutedEventArgs> addVisualParameterCommand;
        //Visualization界面 移除被选变量列表中的一个变量 不更新列表 需要刷新
        private DelegateCommand removeVisualParameterCommand;
        //锁Visual参数刷新 防止上升沿 下降沿 同时进入
        object readVisualLocker;
        #endregion


        #region DigitalIO
        //DI监控 DI是否被选中 用于写和读 写和读均不更新界面数据
        public bool[] IsDiSelectedLastWritten;
        ObservableCollection<bool> _isDiSelected;
        ObservableCollection<bool> _isDiForceSelected;
        ObservableCollection<string> _forceDiContent;

        //DO监控 DO是否被选中 用于写和读 写和读均不更新界面数据
        ObservableCollection<bool> _isDqSelected;
        ObservableCollection<bool> _isDqForceSelected;
        ObservableCollection<string> _forceDqContent;

        //Actual状态显示 60FD的 3 11 19是否被选中
        ObservableCollection<string> _actualDiStatus;
        ObservableCollection<string> _actualDoStatus;

        //DigitalIO 强制命令
        private DelegateCommand forceDigitalIOCommand;
        //DigitalIO 清除强制命令
        private DelegateCommand clearForceDigitalIOCommand;

        private static object digitalIOLockObject;//锁对象 用于IO监控界面显示锁
        private bool digitalIOEnable;//取消触发器开启时对数字IO的监控 但仍要可对DI DO进行强制

        //IO界面模型
        private ObservableCollection<Motion18E.Model.DigitalInputOutput> digitalInputs;
        private ObservableCollection<DigitalInputOutput> digitalOutputs;
        #endregion
        #region Errors and Warnings
        /// <summary>
        /// 刷新驱动器故障和警告界面
        /// </summary>
        private ICommand refreshErrorsCommand;
        /// <summary>
        /// 清空驱动器故障和警告
        /// </summary>
        private ICommand clearErrorsCommand;
        /// <summary>
        /// 故障命令 用来读取当前故障信息
        /// 3种：501E错误记忆中的错误步骤（int指针来控制循环读取） 错误记忆中错误发生时的参数 错误记忆中每项错误计数
        /// </summary>
        private ICommand faultCommand;
        /// <summary>
        /// 警告命令 用来读取当前警告信息
        /// </summary>
        private ICommand warningCommand;
        /// <summary>
        /// 错误记忆
        /// </summary>
        private ObservableCollection<Motion18E.Model.ErrorMemoryStatus> signalStatusCol;
        /// <summary>
        /// 警告记忆
        /// </summary>
        private ObservableCollection<Motion18E.Model.ErrorMemoryStatus> warningStatusCol;
        /// <summary>
        /// 最后警告参数 保留100个历史纪录 
        /// </summary>
        private ObservableCollection<Motion18E.Model.ErrorHistoryParameter> lastWarningParaCol;
        /// <summary>
        /// 错误执行过程集合
        /// </summary>
        private ObservableCollection<Motion18E.Model.FaultInErrorMemory> faultCol;

        /// <summary>
        /// 错误消息框集合
        /// </summary>
        private string errorMessage;

        //发送读状态命令后等待的周期 代表时间 应该小于监控读取的周期 该周期约为单轴响应时间的 3倍 已测出28周期内立刻返回读取结果
        private const int waitCycles = 1200;
        //在错误记忆中的索引 错误号相同次数
        private int sameIndexTimes;
        //错误计数
        private int errorCount;
        //是否为初次上电
        private int isPowerInit;
        #endregion
        #region Monitor

        /// <summary>
        /// 读取不同命令的状态字节 当前只读取1word
        /// </summary>
        private string monitorLogicalAddress;

        //错误计数
        private int monitorErrorMemoryCount;

        /// <summary>
        /// 监控界面错误消息框集合
        /// </summary>
        private string monitorErrorMessage;
        //监控界面控制电源
        bool isNeedMonitorBit0;

        //监控界面和快速工具条是否需要控制电源
        private bool isNeedMonitor;

        /// <summary>
        /// 调谐中参数上传锁
        /// </summary>
        private object tuningUpdateLock;

        #endregion

        #region Announcement
        /// <summary>
        /// 字符串格式器
        /// </summary>
        CultureInfo provider;
        /// <summary>
        /// 选择的语言
        /// </summary>
        private byte selectedLanguage;
        /// <summary>
        /// 语言切换过程状态锁
        /// </summary>
        bool inLanguageChangeProcess = false;
        /// <summary>
        /// 系统消息集合
        /// </summary>
        private ObservableCollection<string> messageShow;

        //驱动器控制字状态字变化
        /// <summary>
        /// 控制电源
        /// </summary>
        private bool isControlON;
        /// <summary>
        /// 检测：功率控制级 动力传输级开启
        /// </summary>
        private bool isPowerON;
        /// <summary>
        /// Set Halt是否被激活
        /// </summary>
        private bool isSelectSetHalt;
        #endregion

        #region 系统错误和警告
        //错误警告状态指示灯颜色
        private string errorBackgroundColor;

        /// <summary>
        /// 底部状态栏显示的错误信息
        /// </summary>
        private string errorStateContent;

        private string warningStateContent;

        private WarningState warningState;
        #endregion
        #region AccessDevice
        //监控界面按钮 清理驱动器异常
        private DelegateCommand clearDeviceFaultCommand;
        //监控界面按钮 驱动器失能
        private DelegateCommand disableDeviceCommand;

        private bool isClickQuickStop;

        //软限位触发
        private DelegateCommand softLimitCommand;
        //急停按钮
        private DelegateCommand emergencyStopCommand;
        //位置误差过大
        private DelegateCommand positionErrorCommand;
        //进入错误模式
        private DelegateCommand errorModeCommand;
        /// <summary>
        /// 硬限位触发
        /// </summary>
        private DelegateCommand hardLimitCommand;
        //电源电压不足
        private DelegateCommand powerUndervoltageCommand;
        //控制电压不足
        private DelegateCommand controlUndervoltageCommand;
        //过流
        private DelegateCommand overcurrentCommand;
        //电机过热
        private DelegateCommand motorOverheatCommand;
        //CANopen通信异常
        private DelegateCommand canOpenErrorCommand;
        //驱动器过热
        private DelegateCommand driveOverheatCommand;
        #endregion


        private ICommand deviceFlashCommand;
        private string _deviceFlashPortName;
        private string _deviceFlashAddressStr;

        //接收BBUS返回消息时 锁对象
        object messageInsertLock;
        private ICommand deviceFlashAddressCommand;

        public abstract void InitDigitalInputOutput();

        protected abstract void InitVisualizationAndSettingCol();

        /// <summary>
        /// 创建数字输入输出及其选择、强制列表
        /// </summary>
        protected void CreateDigitalInputOutputCollections()
        {
            digitalInputs = new ObservableCollection<DigitalInputOutput>();
            digitalOutputs = new ObservableCollection<DigitalInputOutput>();
            _isDiSelected = new ObservableCollection<bool>();
            _isDiForceSelected = new ObservableCollection<bool>();
            _forceDiContent = new ObservableCollection<string>();
            _isDqSelected = new ObservableCollection<bool>();
            _isDqForceSelected = new ObservableCollection<bool>();
            _forceDqContent = new ObservableCollection<string>();
        }

        /// <summary>
        /// 创建visual自定义功能的可选、选中参数列表和setting列表
        /// </summary>
        protected void CreateVisualizationAndSettingCollections()
        {
            visualizationParameters = new ObservableCollection<VisualizationParameter>();
            selectedVisualizationParas = new ObservableCollection<VisualizationParameter>();
            visualizationSettingParameters = new ObservableCollection<VisualizationSettingParameter>();
            selectedVisualizationSettingParas = new ObservableCollection<VisualizationSettingParameter>();
        }

        public enum TuningStateEnum
        {
            None = 0,
            InTuningProgress = 1,// 自动调谐和简化版调谐中
            TuningStop = 2,
            InParametersUpdating = 3,
            ParameterUpdateCompleted = 4,
        }
    }
}
