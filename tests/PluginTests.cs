using System;
using System.IO;
using Plugin.Extensions;
using Serilog;
using Xunit;

namespace Plugin.Tests
{
    // Both tests read the terminal log, which the stand-in writes to the console.
    public class PluginTests
    {
        private static StringWriter TerminalLog()
        {
            // Console lines then end with "\n", as the expected strings do.
            var log = new StringWriter { NewLine = "\n" };
            Console.SetOut(log);
            return log;
        }

        [Fact]
        public void LoadAndUnloadRunTheAddOn()
        {
            var log = TerminalLog();
            new EntryPoint().Dispose();
            Assert.Equal("INFO SailPlayPlugin started.\nINFO SailPlayPlugin stopped.\nINFO Plugin stopped.\n",
                log.ToString());
        }

        [Fact]
        public void IikoSinkMapsLevelsToTheTerminalLog()
        {
            var log = TerminalLog();
            var error = new InvalidOperationException("boom");
            using (var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger())
            {
                logger.Error(error, "e1");
                logger.Error("e2");
                logger.Information("i");
                logger.Debug("d");
                logger.Warning("w");
                logger.Fatal(error, "f");
            }
            // Debug and Fatal come out as WARN, and an exception follows its message on a new
            // line.
            Assert.Equal($"ERROR e1\n{error}\nERROR e2\nINFO i\nWARN d\nWARN w\nWARN f\n", log.ToString());
        }
    }
}
