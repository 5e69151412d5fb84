using System;

namespace SerialPorts
{
    public interface ISerialPortOperator : IDisposable
    {
        /// <summary>
        /// 只读属性，串口正常连接的情况下返回true，否则返回false
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// 清空读缓冲区
        /// </summary>
        void ClearReadBuffer();

        /// <summary>
        /// 连接串口操作
        /// </summary>
        /// <returns>true:连接成功  false:连接失败</returns>
        bool Connect();

        /// <summary>
        /// 发字节数组
        /// </summary>
        /// <param name="data">待发送的数据</param>
        /// <param name="timeout">
        /// 本次操作的超时设置（一般应为写超时时间，单位：毫秒）<br/>
        /// --- 虽然调用Send函数之前一般都会调用ClearReadBuffer函数<br/>
        /// --- 但是也许没有调用。如果没有调用，读缓冲区可能存在无效数据）
        /// </param>
        /// <returns>true:成功 false:失败</returns>
        bool Send(byte[] data, int timeout = 1000);

        /// <summary>
        /// 发字符串
        /// </summary>
        /// <param name="text">待发送的文本</param>
        /// <param name="timeout">
        /// 本次操作的超时设置（一般应为写超时时间，单位：毫秒）<br/>
        /// --- 虽然调用Send函数之前一般都会调用ClearReadBuffer函数<br/>
        /// --- 但是也许没有调用。如果没有调用，读缓冲区可能存在无效数据）
        /// </param>
        /// <returns>true:成功 false:失败</returns>
        bool Send(string text, int timeout = 1000);

        /// <summary>
        /// 发字节数组
        /// </summary>
        /// <param name="data">待发送的数据</param>
        /// <param name="timeout">
        /// 本次操作的超时设置（一般应为写超时时间，单位：毫秒）<br/>
        /// --- 虽然调用Send函数之前一般都会调用ClearReadBuffer函数<br/>
        /// --- 但是也许没有调用。如果没有调用，读缓冲区可能存在无效数据）
        /// </param>
        /// <returns>true:成功 false:失败</returns>
        bool Send(ReadOnlySpan<byte> data, int timeout = 1000);

        /// <summary>
        /// 尝试接收
        /// </summary>
        /// <param name="timeout">
        /// 本次操作的超时设置（一般应为读超时时间，单位：毫秒）<br/>
        /// </param>
        (bool, byte[]) TryReceive(int minRecvLen, int timeout = 1000);

        /// <summary>
        /// 断开，用于一次会话期间需要断开*又想*随后自动重新连接的情形<br/>
        /// --- 确实需要断开的话，调用Dispose函数就可以了（如果是using语法则会自动调用）
        /// </summary>
        void Disconnect();
    }
}
