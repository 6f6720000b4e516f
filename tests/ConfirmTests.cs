/*
 * Sends deliveries matching the config by type, origin, comment or nothing, plus some announced in
 * ways the plug-in must skip, then checks which got confirmed.
 */
using System.Collections.Generic;
using System.IO;
using BraneNia.App.Models;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Common;
using Xunit;

namespace BraneNia.Tests
{
    public class ConfirmTests
    {
        [Fact]
        public void ConfirmsOnlyNewUnconfirmedDeliveriesThatTheConfigFoundAtStartMatches()
        {
            using var run = new PluginRun(new Config
            {
                DeliveryTypes = new List<string> { "Курьер" },
                OrderSources = new List<string> { "Сайт" },
                IsEnabledNotCalling = true
            });
            // Kept to show at the end that this run leaves the given file as written, even after
            // the live change below.
            var written = File.ReadAllText(run.ConfigPath);

            var byType = run.Deliver("Курьер", "Телефон");
            var byOrigin = run.Deliver("Самовывоз", "Сайт");
            var byComment = run.Deliver("Самовывоз", "Телефон", "Не перезванивать, ждём");
            var matchingNothing = run.Deliver("Самовывоз", "Телефон", "Позвонить");

            // Type and origin both match, but an Updated announcement must not confirm it.
            var notCreated = run.NewDelivery("Курьер", "Сайт");
            run.Host.Hold(notCreated);
            run.Host.Announce(notCreated, EntityEventType.Updated);

            // The host holds this one already New while an Unconfirmed copy with its Id is
            // announced as Created; a null ConfirmTime shows the held one was judged and nothing
            // submitted.
            var confirmedMeanwhile = run.NewDelivery("Курьер", "Сайт");
            confirmedMeanwhile.DeliveryStatus = DeliveryStatus.New;
            run.Host.Hold(confirmedMeanwhile);
            var announced = run.NewDelivery("Курьер", "Сайт");
            announced.Id = confirmedMeanwhile.Id;
            run.Host.Announce(announced, EntityEventType.Created);

            // The next delivery follows this live change, so the comment rule reads
            // PluginContext.Config per delivery.
            PluginContext.Config.IsEnabledNotCalling = false;
            var byCommentWhileOff = run.Deliver("Самовывоз", "Телефон", "Не перезванивать");

            Assert.All(new[] { byType, byOrigin, byComment }, d => Assert.Equal(DeliveryStatus.New, d.DeliveryStatus));
            Assert.All(new[] { matchingNothing, notCreated, byCommentWhileOff }, d => Assert.Equal(DeliveryStatus.Unconfirmed, d.DeliveryStatus));
            Assert.Null(confirmedMeanwhile.ConfirmTime);
            Assert.Equal(written, File.ReadAllText(run.ConfigPath));
        }
    }
}
