/*
 * Serilog sink that renders each event's message with the stored format provider and writes it to
 * the host plugin log. Error maps to Error, Information maps to Info, and every other level maps
 * to Warn.
 */
using System;
using Resto.Front.Api;
using Serilog.Core;
using Serilog.Events;

namespace Plugin.LogEventSinks
{
    public class IikoSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage(_formatProvider);
            // Verbose, Debug, Warning and Fatal all go to Warn; only Error passes the attached
            // exception on.
            if (logEvent.Level == LogEventLevel.Error)
            {
                if(logEvent.Exception != null)
                    PluginContext.Log.Error(message, logEvent.Exception);
                else
                    PluginContext.Log.Error(message);
            }
            else if (logEvent.Level == LogEventLevel.Information)
                PluginContext.Log.Info(message);
            else
                PluginContext.Log.Warn(message);
        }
    }
}
