// Stand-in for Serilog.Sinks.Http (not served here): posts batches of log events as a JSON array to a
// log server, handing batching on to Serilog's own batching. Only what BraneNia calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace Serilog.Sinks.Http
{
    public static class HttpSinkExtensions
    {
        /// <param name="queueLimitBytes">Not kept: Serilog's batching queue counts events, not bytes.</param>
        /// <param name="logEventLimitBytes">An event larger than this is dropped.</param>
        public static LoggerConfiguration Http(this LoggerSinkConfiguration sinkConfiguration, string requestUri,
            long? queueLimitBytes, long? logEventLimitBytes = null, int? logEventsInBatchLimit = 1000) =>
            sinkConfiguration.Sink(new HttpSink(requestUri, logEventLimitBytes),
                new BatchingOptions { BatchSizeLimit = logEventsInBatchLimit ?? 1000 });
    }

    internal class HttpSink : IBatchedLogEventSink
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly JsonFormatter formatter = new JsonFormatter(renderMessage: true);
        private readonly string requestUri;
        private readonly long? logEventLimitBytes;

        public HttpSink(string requestUri, long? logEventLimitBytes)
        {
            this.requestUri = requestUri;
            this.logEventLimitBytes = logEventLimitBytes;
        }

        public async Task EmitBatchAsync(IReadOnlyCollection<LogEvent> batch)
        {
            var events = batch.Select(Format).Where(json => logEventLimitBytes == null || Encoding.UTF8.GetByteCount(json) <= logEventLimitBytes);
            var content = new StringContent("[" + string.Join(",", events) + "]", Encoding.UTF8, "application/json");
            (await Client.PostAsync(requestUri, content)).EnsureSuccessStatusCode();
        }

        public Task OnEmptyBatchAsync() => Task.CompletedTask;

        private string Format(LogEvent logEvent)
        {
            var writer = new StringWriter();
            formatter.Format(logEvent, writer);
            return writer.ToString().Trim();
        }
    }
}
