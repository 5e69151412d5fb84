using LogView.Logger;
using System;
using System.IO.Ports;

namespace SerialPorts
{
    /// <summary>
    /// 串口通讯类
    /// </summary>
    public class Communication
    {
        private SerialPort sp = null;

        /// <summary> 接收到的数据</summary>
        private string receiveData;

        /// <summary> 错误信息符 </summary>
        private string errorMessage = null;

        /// <summary> PLC地址   </summary>
        private UInt32 fieldAddress;

        /// <summary> 会话号  </summary>
        private short sessionNumber;

        /// <summary> 当前指针索引 </summary>
        private int currentIndex;

        /// <summary> 
        /// 是否结束的接收数据，也就是说报文完整接收
        /// true:完整接收  false:没有完整接收，原因是时间超时 
        /// </summary>
        public bool isEndReceiveData = false;

        // CommonLogger
        private static readonly ICommonLogger _logger
            = CommonLoggerProvider.Instance;

        private static readonly ISerialPortLogger _modbusLogger
            = SerialPortLoggerProvider.Instance;
    }
}
