// Stand-in for the terminal's plug-in API (the host program, not rebuilt): only the members that
// the plug-in calls. The terminal log writes each entry to the console. The terminal's licence
// check is not here: the start and tests begin behind it.
using System;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public static class PluginContext
    {
        public static ILog Log { get; } = new ConsoleLog();

        private sealed class ConsoleLog : ILog
        {
            public void Info(string message) => Console.WriteLine("INFO " + message);
            public void Warn(string message) => Console.WriteLine("WARN " + message);
            public void Error(string message) => Console.WriteLine("ERROR " + message);
            public void Error(string message, Exception exception) => Error(message + Environment.NewLine + exception);
        }
    }
}

namespace Resto.Front.Api.Attributes
{
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.Attributes.JetBrains
{
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
