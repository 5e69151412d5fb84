using Drive310L.Model;
using LogView.Logger;
using Microsoft.EntityFrameworkCore;
using Prism.Commands;
using Prism.Mvvm;
using SerialPorts;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using static Drive310L.ViewModels.ViewAViewModel;

namespace Drive310L.ViewModels
{
    public class ViewAViewModel : BindableBase
    {
        //串口通讯同步锁 
        public static Mutex serialMutex = new Mutex();
        //需要查询状态锁
        private readonly object IsNeedMonitorLocker = new object();
        //监控状态线程
        private Thread monitorThread;
        //日志记录
        private static readonly ICommonLogger _logger = ClassLogger.Create(nameof(ViewAViewModel));
        //串口通讯类
        private Communication serialCommunicate;
        //命令：连接设备
        private DelegateCommand connectDeviceCommand;
        //连接设备状态
        private bool isDeviceConnect = false;

        //选择的端口名称
        private string selectPortName;
        //选择的校验方式
        private string selectParityType;
        //选择的波特率
        private string selectBaudRate;
        //选择的停止位
        private string selectStopBits;
        //选择的数据格式
        private string selectDataMode;
        //选择的重试次数
        private string selectRetry;
        //Modbus通讯超时设置
        private int serialTimeout = 200;
        //控制器Modbus地址
        private int fieldbusAddress = 100;

        //串口名称列表
        private ObservableCollection<string> portNameList;
        //命令加载参数
        private DelegateCommand loadParameterCommand;
        /// <summary>
        /// 设备规格参考列表
        /// </summary>
        private ObservableCollection<string> _deviceReferenceList;
        /// <summary>
        /// 设备规格参考列表下拉菜单当前选择
        /// </summary>
        private string _deviceReferenceCurrentText;
        /// <summary>
        /// 设备额定工作电压
        /// </summary>
        private string _driveVoltage;
        /// <summary>
        /// 设备额定功率
        /// </summary>
        private string _drivePowerRating;
        /// <summary>
        /// 设备最大输出电流
        /// </summary>
        private string _maxCurrentOutput;
        /// <summary>
        /// 设备最大瞬间电流
        /// </summary>
        private string _maxTransientCurrent;
        /// <summary>
        /// Application软件版本号
        /// </summary>
        private string _applicationSoftwareVersion;
        /// <summary>
        /// asi-com软件版本号
        /// </summary>
        private string _asiComVersion;
        //tab界面tab页被点击的当前index，做页面底部消息显示区分
        private DelegateCommand<RoutedEventArgs> tabSelectionChangedCommand;

        /// <summary>
        /// 功能参数Parameter列表
        /// </summary>
        private ObservableCollection<ParameterInfo> _functionParameterList;
        /// <summary>
        /// 读写参数Setup数据列表
        /// </summary>
        private ObservableCollection<WriteOrRead> _writeOrReadParameterList;
        /// <summary>
        /// 主界面tab页选择索引
        /// </summary>
        private int _mainTabSelectIndex;
        //刷新Parameter数据
        private DelegateCommand refreshParameterCommand;
        //写Parameter数据
        private DelegateCommand writeParameterCommand;
        //读设备Setup数据
        private DelegateCommand readSetupCommand;
        //写Setup数据
        private DelegateCommand writeSetupCommand;
        //校验Parameter数据
        private DelegateCommand verifyParameterCommand;
        //清除Parameter数据
        private DelegateCommand clearParameterCommand;

        /// <summary>
        /// 是否需要下载setup界面的参数
        /// </summary>
        private bool isNeedDownLoadParameter;
        //当前DataGrid正在编辑的值
        private string currentEditValue;
        //DataGrid当前编辑的字符串，备用
        private string currentEditString;
        private DelegateCommand<RoutedEventArgs> beginEditCommand;
        private DelegateCommand<RoutedEventArgs> endEditCommand;

        #region Setup参数设置

        /// <summary>
        /// ASI-address1：输入范围1~99
        /// </summary>
        private ushort _asiAddress1 = 1;
        /// <summary>
        /// PROFIBUS PPO-type | CANopen node ID |EtherCAT node address | ModbusRTU device address|输入范围0~126
        /// </summary>
        private int _asiAddress2 = 0;
        /// <summary>
        /// ASI-address2 EnableFlag 使能，
        /// </summary>
        private bool _isAsiAddress2Enable = false;
        /// <summary>
        /// ASI input I/O activation支持切换输入输出，这个参数有默认的电机绑定（RS-85和425型号没有,默认AUX）
        /// </summary>
        private ushort _asiIoActivation = 1;
        /// <summary>
        /// Rate Motor Power电机额定功率
        /// </summary>
        private ushort _rateMotorPower = 0;
        /// <summary>
        /// Setup:混合转向设备才有，ASI/COM mode current选择 0是I/O 1网络，默认是1，ASI/COM
        /// </summary>
        private ushort _asiModeCurrentIndex = 1;
        /// <summary>
        /// Setup:ASI input General TYPE选择输出哪些参数到寄存器
        /// </summary>
        private ushort _parameterGroupCurrentIndex = 0;
        private string _macroConfigCurrentText;
        /// <summary>
        /// Motor Type选择， mode1有三种类型（STD、DC-Brush 、步进3030），另外两个型号（427H RS-85H RS-85固定是DC Brush）
        /// </summary>
        private ushort _motorTypeCurrentIndex = 0;
        #endregion

        #region Macro操作参数设置
        /// <summary>
        /// 执行编程宏
        /// </summary>
        private DelegateCommand executeMacroCommand;
        /// <summary>
        /// 保存编程宏
        /// </summary>
        private DelegateCommand saveMacroCommand;
        /// <summary>
        /// 加载编程宏
        /// </summary>
        private DelegateCommand loadMacroCommand;
        /// <summary>
        /// 检查宏脚本格式是否正确
        /// </summary>
        private DelegateCommand checkMacroCommand;
        #endregion
        private int _parameterTabIndex;

        /// <summary>
        /// 设备规格图片路径
        /// </summary>
        private string _devicePicturePath;

        /// <summary>
        /// 搜索类型：All\Code\CodeNo\LogicalAddress\Label
        /// </summary>
        public enum ParameterSearchColumn
        {
            All,
            Code,
            CodeNo,
            LogicalAddress,
            Label
        }

        /// <summary>
        /// 搜索范围：CurrentSelectedPage、All
        /// </summary>
        public enum ParameterSearchRange
        {
            All,
            CurrentSelectedPage,
        }

        /// <summary>
        /// 搜索输入框内容
        /// </summary>
        private string searchString;
        /// <summary>
        /// 参数搜索列选择 对应枚举ParameterSearchColumn
        /// </summary>
        private ParameterSearchColumn paraSearchColumnIndex;//复合框选择索引
        /// <summary>
        /// 参数搜索范围选择 对应枚举ParameterSearchRange
        /// </summary>
        private ParameterSearchRange paraSearchRangeIndex;

        /// <summary>
        /// 搜索内容列表
        /// </summary>
        private ObservableCollection<string> searchStringCollection;
        private DelegateCommand<KeyEventArgs> searchKeyDownCommand;
        
        /// <summary>
        /// 消息泡区域显示记录
        /// </summary>
        private ObservableCollection<string> messageShow;
        
        /// <summary>
        /// 需要监控线程继续工作
        /// </summary>
        private bool isNeedMonitor;
        /// <summary>
        /// 记录同通讯异常次数
        /// </summary>
        private int errorCount = 0;

        public ViewAViewModel()
        {
        }
    }
}
