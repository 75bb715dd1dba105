using System;
using System.Collections.Generic;

namespace SailPlayPlugin
{
    public static class Plugin
    {
        /// <summary>
        /// The add-on subscribes to no terminal event yet, so it pushes nothing onto subscriptions.
        /// </summary>
        public static void Run(Stack<IDisposable> subscriptions)
        {
            PluginContext.Log.Information("{PluginName:l} started.");
        }

        public static void Stop()
        {
            PluginContext.Log.Information("{PluginName:l} stopped.");
        }
    }
}
