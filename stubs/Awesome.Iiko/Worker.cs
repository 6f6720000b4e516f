// Stand-in for Awesome.Iiko.Worker (not served here): runs Elapsed on its own thread every interval
// until disposed. Only what BraneNia calls.
using System;
using System.Threading;
using Serilog;

namespace Awesome.Iiko.Worker
{
    /// <summary>
    /// Calls Elapsed on its own thread each interval, logging exceptions, until Dispose signals
    /// stop and joins the thread.
    /// </summary>
    public abstract class BaseWorker : IDisposable
    {
        private readonly ManualResetEvent stopped = new ManualResetEvent(false);
        private readonly Thread thread;

        protected BaseWorker(string name, TimeSpan interval, bool isBackground, ILogger logger)
        {
            thread = new Thread(() =>
            {
                while (!stopped.WaitOne(interval))
                {
                    try
                    {
                        Elapsed();
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, "Worker {Name} failed", name);
                    }
                }
            }) { Name = name, IsBackground = isBackground };
            thread.Start();
        }

        public abstract void Elapsed();

        public void Dispose()
        {
            stopped.Set();
            thread.Join();
        }
    }
}
