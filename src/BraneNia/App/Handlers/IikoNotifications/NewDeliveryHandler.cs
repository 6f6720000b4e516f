/*
 * Watches iiko delivery orders and, for each newly created unconfirmed one that matches the plugin
 * config, tries to confirm it at once, putting it on the orders cache queue when that fails. The
 * constructor subscribes and Dispose unsubscribes, so the handler must be disposed to stop
 * receiving events.
 */
using BraneNia.App.Helpers;
using BraneNia.App.Models;
using Resto.Front.Api;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using System;
using System.Reactive.Linq;

namespace BraneNia.App.Handlers.IikoNotifications
{
    /// <summary>
    /// Обработчик событий связанных с доставкой внутри Iiko
    /// </summary>
    public class NewDeliveryHandler : IDisposable
    {
        private readonly IDisposable subscription;

        internal NewDeliveryHandler()
        {
            subscription = PluginContext.Notifications.DeliveryOrderChanged
                                                  .Where(d => d.Entity.DeliveryStatus == DeliveryStatus.Unconfirmed)
                                                  .Where(d => d.EventType == EntityEventType.Created)
                                                  .Subscribe(DeliveryOrderChangedHandle);
        }

        private void DeliveryOrderChangedHandle(EntityChangedEventArgs<IDeliveryOrder> arg)
        {
            try
            {
                // && binds tighter than ||, so IsEnabledNotCalling gates only the comment check; a
                // matching order type name or origin name alone is enough. The comment is
                // lowercased before the search, and a null comment counts as no match.
                if (PluginContext.Config.DeliveryTypes.Contains(arg.Entity.OrderType.Name) ||
                    PluginContext.Config.OrderSources.Contains(arg.Entity.OriginName) ||
                    arg.Entity.Comment?.ToLower().Contains("не перезванивать") == true && PluginContext.Config.IsEnabledNotCalling)
                {
                    PluginContext.Logger.Information(
                        "Unconfirmed order:\nOrderId {OrderId}\nOrderType: {OrderType}\nOriginName: {OriginName}\nComment: {Comment}\nConfig: {@Config}",
                        arg.Entity.Id,
                        arg.Entity.OrderType.Name,
                        arg.Entity.OriginName,
                        arg.Entity.Comment,
                        PluginContext.Config);

                    // Only the order Id is carried into the model passed to confirmation.
                    var deliveryOrder = new DeliveryOrder { Guid = arg.Entity.Id };

                    if (!ConfirmHelper.TryConfirm(deliveryOrder))
                        PluginContext.OrdersCacheQueue.Enqueue(deliveryOrder);
                }
            }
            catch (Exception e)
            {
                // Errors are logged here rather than thrown out of the notification callback.
                PluginContext.Logger.Error(e, e.Message);
            }
        }

        public void Dispose() => subscription.Dispose();
    }
}
