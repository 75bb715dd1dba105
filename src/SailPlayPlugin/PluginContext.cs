using Plugin;
using Serilog;

namespace SailPlayPlugin
{
    public static class PluginContext
    {
        /// <summary>
        /// The add-on's logger: the plug-in's Serilog logger, with the plug-in's name on every event.
        /// </summary>
        public static ILogger Log { get; private set; }

        public static void Initialize()
        {
            Log = Serilog.Log.ForContext("PluginName", Consts.PluginName);
        }
    }
}
