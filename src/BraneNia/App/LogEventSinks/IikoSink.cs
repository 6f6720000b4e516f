/*
 * Serilog sink that renders each event with the given format provider and forwards it to the
 * host's log. Error events go to Error, with the exception attached when there is one, Information
 * goes to Info, and every other level goes to Warn.
 */
using Serilog.Core;
using Serilog.Events;
using System;


namespace BraneNia.App.LogEventSinks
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
            var formattedMessage = logEvent.RenderMessage(_formatProvider);

            if (logEvent.Level == LogEventLevel.Error)
            {
                if (logEvent.Exception != null)
                {
                    PluginContext.IikoLogger.Error(formattedMessage, logEvent.Exception);
                }
                else
                {
                    PluginContext.IikoLogger.Error(formattedMessage);
                }

                // Returning here and after Info makes each event produce exactly one host log
                // call.
                return;
            }

            if (logEvent.Level == LogEventLevel.Information)
            {
                PluginContext.IikoLogger.Info(formattedMessage);
                return;
            }

            PluginContext.IikoLogger.Warn(formattedMessage);
        }
    }
}
