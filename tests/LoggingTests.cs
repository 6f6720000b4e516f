/*
 * Logs at each level through the plug-in's logger and expects each as a host line of level and
 * rendered message, an exception on the line after its message; Contains tolerates other lines
 * around them.
 */
using System;
using Xunit;

namespace BraneNia.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void EachLevelReachesTheHostLogWithItsRenderedMessage()
        {
            using var run = new PluginRun();
            var error = new InvalidOperationException("сбой");

            PluginContext.Logger.Information("Заказ {Number}", 1);
            PluginContext.Logger.Warning("Внимание {Number}", 2);
            PluginContext.Logger.Error(error, "Ошибка {Number}", 3);
            PluginContext.Logger.Error("Ошибка {Number}", 4);

            var nl = Environment.NewLine;
            Assert.Contains($"INFO Заказ 1{nl}WARN Внимание 2{nl}ERROR Ошибка 3{nl}{error}{nl}ERROR Ошибка 4{nl}", run.Log.ToString());
        }
    }
}
