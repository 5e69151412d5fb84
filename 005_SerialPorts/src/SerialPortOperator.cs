using LogView.Logger;
using System;
using System.IO.Ports;

namespace SerialPorts
{
    /// <summary>
    /// 串口基础运行管理器<br/>
    /// --- 目前不支持连接成功后改变串口设置
    /// </summary>
    public partial class SerialPortOperator : ISerialPortOperator
    {
        // 串口日志记录器
        private static readonly ISerialPortLogger _comLogger
            = SerialPortLoggerProvider.Instance;

        // 公共日志记录器
        private static readonly ICommonLogger _logger
            = CommonLoggerProvider.Instance;

        private SerialPort _serialPort = null;
        private readonly byte[] _buffer = null;
        private readonly Func<SerialPort> _spCtor = null;
        private readonly string _portName = null;

        // 默认接收超时1秒
        private const int DEFAULT_READ_TIMEOUT = 1000;

        // 默认发送超时1秒
        private const int DEFAULT_WRITE_TIMEOUT = 1000;

        /// <summary>
        /// 超时设置器（在一个gallery中使用，目的是为了方便设置和自动恢复）
        /// </summary>
        private partial class TimeoutHelper : IDisposable
        {
            private readonly Action<int> _timeoutSetter = null;
            private readonly int _defaultTimeout = 0;
        }
    }
}
