// Stand-in for Sentry.Serilog (not served here): a Serilog sink that hands on to the Sentry package,
// sending events at or above MinimumEventLevel and keeping breadcrumbs at or above MinimumBreadcrumbLevel.
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    /// <summary>
    /// Builds one SentryClient and one Scope; each event is captured with that Scope before its own
    /// breadcrumb is added, and levels shift down to Sentry's numbering.
    /// </summary>
    public class SentrySerilogOptions : SentryOptions
    {
        public LogEventLevel MinimumBreadcrumbLevel { get; set; } = LogEventLevel.Information;
        public LogEventLevel MinimumEventLevel { get; set; } = LogEventLevel.Error;
    }

    public static class SentrySinkExtensions
    {
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration sinkConfiguration, Action<SentrySerilogOptions> configure)
        {
            var options = new SentrySerilogOptions();
            configure(options);
            return sinkConfiguration.Sink(new SentrySink(options));
        }
    }

    internal class SentrySink : ILogEventSink
    {
        private readonly SentrySerilogOptions options;
        private readonly SentryClient client;
        private readonly Scope scope;

        public SentrySink(SentrySerilogOptions options)
        {
            this.options = options;
            client = new SentryClient(options);
            scope = new Scope(options);
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();

            if (logEvent.Level >= options.MinimumEventLevel)
                client.CaptureEvent(new SentryEvent(logEvent.Exception) { Message = message, Level = (SentryLevel)Math.Max(0, (int)logEvent.Level - 1) }, scope);

            if (logEvent.Level >= options.MinimumBreadcrumbLevel)
                scope.AddBreadcrumb(new Breadcrumb(message, "log", level: (BreadcrumbLevel)Math.Max(-1, (int)logEvent.Level - 2)));
        }
    }
}
