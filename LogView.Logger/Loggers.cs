namespace LogView.Logger
{
    /// <summary>
    /// The suite's common logger.
    /// </summary>
    public interface ICommonLogger
    {
        /// <summary>
        /// Writes an error message to the trace listeners.
        /// </summary>
        void Error(string message) => System.Diagnostics.Trace.TraceError(message);
    }

    /// <summary>
    /// The logger of the serial-port traffic. Nothing in the suite logs yet, so it declares no methods.
    /// </summary>
    public interface ISerialPortLogger
    {
    }

    /// <summary>
    /// A logger named after the class or area it logs for.
    /// </summary>
    public class CommonLogger : ICommonLogger, ISerialPortLogger
    {
        public CommonLogger(string name)
        {
            Name = name;
        }

        public CommonLogger(Type type)
            : this(type.FullName!)
        {
        }

        public string Name { get; }

        /// <summary>
        /// The sink this logger writes to, once SetConnectionString has chosen one.
        /// </summary>
        public SinkHelper.Source? Source { get; internal set; }
    }

    public static class LogManager
    {
        public static ICommonLogger GetLogger(string name) => new CommonLogger(name);
    }

    public static class ClassLogger
    {
        public static ICommonLogger Create(string name) => LogManager.GetLogger(name);
    }

    public static class LoggerFactory
    {
        public static ICommonLogger Create(string name) => LogManager.GetLogger(name);
    }

    public static class CommonLoggerProvider
    {
        public static ICommonLogger Instance { get; } = new CommonLogger(nameof(CommonLoggerProvider));
    }

    public static class SerialPortLoggerProvider
    {
        public static ISerialPortLogger Instance { get; } = new CommonLogger(nameof(SerialPortLoggerProvider));
    }
}

namespace LogView.Logger.SinkHelper
{
    /// <summary>
    /// The sinks a logger can write to.
    /// </summary>
    public enum Source
    {
        Dashboard
    }

    public static class SinkExtensions
    {
        /// <summary>
        /// Points the logger at the sink of <paramref name="source"/> and hands the logger back.
        /// </summary>
        public static ICommonLogger SetConnectionString(this ICommonLogger logger, Source source)
        {
            if (logger is CommonLogger commonLogger)
                commonLogger.Source = source;
            return logger;
        }
    }
}
