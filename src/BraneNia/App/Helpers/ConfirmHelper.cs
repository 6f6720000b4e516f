/*
 * Confirms one queued delivery order in the host. It reloads the order by Guid, and only when its
 * status is Unconfirmed opens an edit session, sets the confirm time to now and submits it with
 * the plugin's credentials.
 */
using BraneNia.App.Models;
using Resto.Front.Api.Data.Brd;
using System;


namespace BraneNia.App.Helpers
{
    public class ConfirmHelper
    {
        public static bool TryConfirm(DeliveryOrder deliveryOrder)
        {
            try
            {
                var realOrder = PluginContext.Operations.GetDeliveryOrderById(deliveryOrder.Guid);

                if (realOrder.DeliveryStatus == DeliveryStatus.Unconfirmed)
                {
                    var editSession = PluginContext.Operations.CreateEditSession();
                    editSession.ChangeDeliveryConfirmTime(DateTime.Now, realOrder);
                    PluginContext.Operations.SubmitChanges(PluginContext.Credentials, editSession);

                    PluginContext.Logger.Information("Order confirmed:\n OrderId {OrderId}\nTryCount: {TryCount}", deliveryOrder.Guid, deliveryOrder.TryCount);
                }
                else
                {
                    PluginContext.Logger.Error("Невозможно подтвердить доставку.\n" +
                    $"Статус заказа: {realOrder.DeliveryStatus}\n" +
                    $"Order: {deliveryOrder.Guid} TryCount: {deliveryOrder.TryCount}");
                }

                // The result is true even when the status was not Unconfirmed, so such orders are
                // only logged and never retried; only an exception gives false and a retry in
                // ConfirmWorker.
                return true;
            }
            catch (Exception ex)
            {
                PluginContext.Logger.Error(ex, $"Order: {deliveryOrder.Guid} TryCount: {deliveryOrder.TryCount}" + $"\n{ex.Message}");
                return false;
            }
        }
    }
}
