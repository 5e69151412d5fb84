/*
 * Wraps a serial port behind connect, send and receive calls that report failure as false instead
 * of throwing for the caught exception types. The port settings are captured once in a factory
 * delegate, and Connect builds a fresh port from it whenever none is open. Send and TryReceive
 * call Connect first, so a port closed by Disconnect reopens on next use. After Dispose, reopening
 * is refused. Per-call timeouts are applied through TimeoutHelper and reset to the one-second
 * defaults when each call ends.
 */
using LogView.Logger;
using System;
using System.Diagnostics;
using System.IO;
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
        /// <summary>
        /// Scratch buffer reused by every Read in TryReceive; one Read copies at most 4096 bytes
        /// into it.
        /// </summary>
        private readonly byte[] _buffer = null;
        private readonly Func<SerialPort> _spCtor = null;
        private readonly string _portName = null;
        private bool _disposed = false;

        // 默认接收超时1秒
        private const int DEFAULT_READ_TIMEOUT = 1000;

        // 默认发送超时1秒
        private const int DEFAULT_WRITE_TIMEOUT = 1000;

        /// <summary>
        /// 串口设置在连接前确定，连接后不再改变
        /// </summary>
        public SerialPortOperator(string portName, int baudRate = 9600, Parity parity = Parity.None, int dataBits = 8, StopBits stopBits = StopBits.One)
        {
            _portName = portName;
            _buffer = new byte[4096];
            // Building the port lazily lets Connect create a new instance after Disconnect has
            // disposed the previous one.
            _spCtor = () => new SerialPort(portName, baudRate, parity, dataBits, stopBits)
            {
                ReadTimeout = DEFAULT_READ_TIMEOUT,
                WriteTimeout = DEFAULT_WRITE_TIMEOUT
            };
        }

        public bool IsConnected => _serialPort?.IsOpen == true;

        public bool Connect()
        {
            if (IsConnected)
                return true;
            // Dispose sets this flag, so Send and TryReceive return false instead of reopening the
            // port.
            if (_disposed)
                return false;
            try
            {
                _serialPort = _spCtor();
                _serialPort.Open();
                return true;
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or InvalidOperationException)
            {
                // Disposes a port that was created but failed to open, and clears the field so
                // IsConnected stays false.
                Disconnect();
                return false;
            }
        }

        public void ClearReadBuffer()
        {
            if (IsConnected)
                _serialPort.DiscardInBuffer();
        }

        public bool Send(byte[] data, int timeout = DEFAULT_WRITE_TIMEOUT)
        {
            if (!Connect())
                return false;
            // The caller's timeout applies only to this write; leaving the using block sets
            // WriteTimeout back to 1000 ms.
            using (new TimeoutHelper(t => _serialPort.WriteTimeout = t, timeout, DEFAULT_WRITE_TIMEOUT))
            {
                try
                {
                    _serialPort.Write(data, 0, data.Length);
                    return true;
                }
                catch (Exception e) when (e is TimeoutException or IOException or InvalidOperationException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Connect runs first so _serialPort is not null when its Encoding is read.
        /// </summary>
        public bool Send(string text, int timeout = DEFAULT_WRITE_TIMEOUT)
            => Connect() && Send(_serialPort.Encoding.GetBytes(text), timeout);

        public bool Send(ReadOnlySpan<byte> data, int timeout = DEFAULT_WRITE_TIMEOUT)
            => Send(data.ToArray(), timeout);

        public (bool, byte[]) TryReceive(int minRecvLen, int timeout = DEFAULT_READ_TIMEOUT)
        {
            var received = new List<byte>();
            if (!Connect())
                return (false, received.ToArray());
            var watch = Stopwatch.StartNew();
            using (new TimeoutHelper(t => _serialPort.ReadTimeout = t, timeout, DEFAULT_READ_TIMEOUT))
            {
                try
                {
                    // ReadTimeout shrinks to the time left, so the whole loop stays within one
                    // timeout. Example: minRecvLen 10, timeout 1000; a first Read returning 4
                    // bytes after 300 ms leaves 700 ms for the next Read.
                    while (received.Count < minRecvLen)
                    {
                        var left = timeout - (int)watch.ElapsedMilliseconds;
                        if (left <= 0)
                            break;
                        _serialPort.ReadTimeout = left;
                        var count = _serialPort.Read(_buffer, 0, _buffer.Length);
                        received.AddRange(_buffer.AsSpan(0, count));
                    }
                }
                catch (Exception e) when (e is TimeoutException or IOException or InvalidOperationException)
                {
                }
            }
            // Partial data is returned even on failure. A timeout or I/O error ends the loop
            // silently, and success depends only on the byte count.
            return (received.Count >= minRecvLen, received.ToArray());
        }

        public void Disconnect()
        {
            _serialPort?.Dispose();
            // Clearing the field makes IsConnected false, so the next Connect builds a new port.
            _serialPort = null;
        }

        public void Dispose()
        {
            _disposed = true;
            Disconnect();
        }

        /// <summary>
        /// 超时设置器（在一个using语句中使用，目的是为了方便设置和自动恢复）
        /// </summary>
        private partial class TimeoutHelper : IDisposable
        {
            private readonly Action<int> _timeoutSetter = null;
            private readonly int _defaultTimeout = 0;

            public TimeoutHelper(Action<int> timeoutSetter, int timeout, int defaultTimeout)
            {
                _timeoutSetter = timeoutSetter;
                _defaultTimeout = defaultTimeout;
                // The new timeout is set at construction and replaced by the default in Dispose.
                _timeoutSetter(timeout);
            }

            public void Dispose() => _timeoutSetter(_defaultTimeout);
        }
    }
}
