using log4net;

namespace Logging
{
    /// <summary>
    /// The parts' logger; calls go on to log4net, which the host configures.
    /// </summary>
    public static class LogManager
    {
        public static ILog Instance { get; } = log4net.LogManager.GetLogger(typeof(LogManager));
    }
}
