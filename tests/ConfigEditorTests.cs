/*
 * Edits the config through ConfigEditor on a running plug-in, then checks that Save reaches both
 * the config file and the live PluginContext.Config, and that the next deliveries are judged by
 * the saved choices.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraneNia.App.Models;
using BraneNia.App.UI.Models;
using Newtonsoft.Json;
using Resto.Front.Api.Data.Brd;
using Xunit;

namespace BraneNia.Tests
{
    public class ConfigEditorTests
    {
        [Fact]
        public void SaveWritesTheChoicesIntoFileAndLiveConfig_TheNextDeliveryFollowsThem()
        {
            using var run = new PluginRun(new Config
            {
                DeliveryTypes = PluginRun.OrderTypes.ToList(),
                OrderSources = new List<string> { "Телефон" }
            });

            var editor = new ConfigEditor();
            Assert.All(editor.DeliveryTypes, type => Assert.True(type.IsSelected));
            editor.DeliveryTypes.Single(type => type.ItemValue == "Самовывоз").IsSelected = false;
            editor.AddSource("Сайт");
            editor.DeleteSource("Телефон");
            editor.Config.IsEnabledNotCalling = true;
            editor.Save();

            // Save must both write the file and update the live config.
            foreach (var config in new[] { JsonConvert.DeserializeObject<Config>(File.ReadAllText(run.ConfigPath)), PluginContext.Config })
            {
                Assert.Equal(new[] { "Курьер" }, config.DeliveryTypes);
                Assert.Equal(new[] { "Сайт" }, config.OrderSources);
                Assert.True(config.IsEnabledNotCalling);
            }
            // Самовывоз is no longer a chosen type, so only the origin decides: the removed
            // Телефон leaves it unconfirmed and the added Сайт confirms it, with no wait, during
            // the Created announcement.
            Assert.Equal(DeliveryStatus.Unconfirmed, run.Deliver("Самовывоз", "Телефон").DeliveryStatus);
            Assert.Equal(DeliveryStatus.New, run.Deliver("Самовывоз", "Сайт").DeliveryStatus);
        }
    }
}
