/*
 * Starts the plug-in with no config file, checks the defaults it writes and the menu button it
 * adds, then that Dispose removes the button and logs the stop as the last host line.
 */
using System;
using System.IO;
using BraneNia.App.Models;
using Newtonsoft.Json;
using Xunit;

namespace BraneNia.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartWritesConfigAndAddsMenuButton_DisposeRemovesButtonAndLogsStop()
        {
            using var run = new PluginRun();

            var config = JsonConvert.DeserializeObject<Config>(File.ReadAllText(run.ConfigPath));
            Assert.Equal(PluginRun.OrderTypes, config.DeliveryTypes);
            Assert.Empty(config.OrderSources);
            Assert.True(config.EnableAdvancedLogging);
            // MachineId must be filled in, not left as Guid.Empty.
            Assert.NotEqual(Guid.Empty, config.MachineId);
            Assert.Equal(new[] { "Конфигурация автоподтверждения доставок" }, run.Host.PluginsMenu.Keys);

            run.Plugin.Dispose();

            Assert.Empty(run.Host.PluginsMenu);
            Assert.EndsWith("INFO Plugin stopped." + Environment.NewLine, run.Log.ToString());
        }
    }
}
