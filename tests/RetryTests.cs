/*
 * Covers deliveries that cannot be confirmed at once: queued, then confirmed by the worker, kept
 * over a restart, or dropped after 50 tries.
 */
using System;
using BraneNia.App.Workers;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Common;
using Xunit;

namespace BraneNia.Tests
{
    public class RetryTests
    {
        private static readonly TimeSpan TwoPeriods = TimeSpan.FromSeconds(10);

        [Fact]
        public void DeliveryAnnouncedBeforeTheHostHoldsItIsQueuedAndThenConfirmedByTheWorker()
        {
            using var run = new PluginRun();
            var delivery = run.NewDelivery("Курьер", "Сайт");

            // Not yet held, so the host lookup throws KeyNotFoundException and the delivery is
            // queued by its Guid instead of confirmed.
            run.Host.Announce(delivery, EntityEventType.Created);
            Assert.Equal(delivery.Id, PluginContext.OrdersCacheQueue.Peek().Guid);

            run.Host.Hold(delivery);
            Assert.True(PluginRun.WaitFor(() => delivery.DeliveryStatus == DeliveryStatus.New, TwoPeriods));
            Assert.Null(PluginContext.OrdersCacheQueue.Peek());
        }

        [Fact]
        public void DeliveryThatKeepsFailingGoesBackUntilTryCountReaches50()
        {
            using var run = new PluginRun();
            run.Host.Announce(run.NewDelivery("Курьер", "Сайт"), EntityEventType.Created);
            run.Plugin.Dispose();
            // Disposed at once, which joins its thread, so only the loop below calls its Elapsed.
            var worker = new ConfirmWorker();
            worker.Dispose();

            // Trace: tries 1 to 50 leave the delivery queued with that TryCount; the 51st failure
            // drops it.
            for (var tryCount = 1; tryCount <= 50; tryCount++)
            {
                worker.Elapsed();
                Assert.Equal(tryCount, PluginContext.OrdersCacheQueue.Peek().TryCount);
            }

            worker.Elapsed();
            Assert.Null(PluginContext.OrdersCacheQueue.Peek());
        }

        [Fact]
        public void QueuedDeliveryOutlivesARestartAndIsThenConfirmed()
        {
            using var run = new PluginRun();
            var delivery = run.NewDelivery("Курьер", "Сайт");
            run.Host.Announce(delivery, EntityEventType.Created);

            // Restart keeps the folders, so the new plug-in's queue is read back from the cache on
            // disk.
            run.Restart();
            Assert.Equal(delivery.Id, PluginContext.OrdersCacheQueue.Peek().Guid);

            run.Host.Hold(delivery);
            Assert.True(PluginRun.WaitFor(() => delivery.DeliveryStatus == DeliveryStatus.New, TwoPeriods));
        }
    }
}
