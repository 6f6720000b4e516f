/*
 * Each test builds one PluginRun: a FrontHost on a fresh temp folder with two order types, an
 * optional config file, and an EntryPoint loaded on it. Tests run one at a time, per the assembly
 * attribute, since host and plug-in keep state in static PluginContext members.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BraneNia.App.Models;
using IikoFront;
using Newtonsoft.Json;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BraneNia.Tests
{
    /// <summary>The host stand-in on a folder of its own, with the plug-in loaded in it as iikoFront loads it.</summary>
    public sealed class PluginRun : IDisposable
    {
        public static readonly string[] OrderTypes = { "Курьер", "Самовывоз" };

        public readonly StringWriter Log = new StringWriter();
        public readonly FrontHost Host;
        public EntryPoint Plugin;
        /// <summary>
        /// A new Guid folder per run keeps runs apart on disk; Dispose deletes it with all the
        /// plug-in wrote there.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        /// <param name="config">Written as cyteza_config.json before the start, when given.</param>
        public PluginRun(Config config = null)
        {
            Host = new FrontHost(root, OrderTypes, Log);
            // Written before Restart so the starting plug-in finds it; with none, the plug-in
            // writes its own, as StartTests checks.
            if (config != null)
                File.WriteAllText(ConfigPath, JsonConvert.SerializeObject(config));
            Restart();
        }

        public string ConfigPath => Path.Combine(Host.GetConfigsDirectoryPath(), Consts.ConfigFileName);

        /// <summary>Disposes the plug-in, if loaded, and loads it anew on the same folders.</summary>
        public void Restart()
        {
            Plugin?.Dispose();
            PluginContext.ResetModule();
            Plugin = new EntryPoint();
        }

        public Delivery NewDelivery(string orderType, string origin, string comment = null) => new Delivery
        {
            OrderType = Host.GetOrderTypes().Single(type => type.Name == orderType),
            OriginName = origin,
            Comment = comment
        };

        public Delivery Deliver(string orderType, string origin, string comment = null)
        {
            var delivery = NewDelivery(orderType, origin, comment);
            Host.AddDelivery(delivery);
            return delivery;
        }

        /// <summary>
        /// Polls every 100 ms until the condition holds or the timeout passes, then checks once
        /// more, so a condition met during the last sleep still returns true.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.Now + timeout;
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(100);
            return condition();
        }

        public void Dispose()
        {
            Plugin.Dispose();
            Directory.Delete(root, true);
        }
    }
}
