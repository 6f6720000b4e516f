/*
 * Background worker that every five seconds drains the order queue and tries to confirm each
 * order, putting failed ones back with a higher try count.
 */
using Awesome.Iiko.Worker;
using BraneNia.App.Helpers;
using BraneNia.App.Models;
using System;
using System.Collections.Generic;
using Serilog;

namespace BraneNia.App.Workers;

public class ConfirmWorker : BaseWorker
{
    public ConfirmWorker() : base(nameof(ConfirmWorker), TimeSpan.FromSeconds(5), true, PluginContext.Logger)
    {
    }

    public override void Elapsed()
    {
        try
        {
            var unconfirmedOrders = new List<DeliveryOrder>();

            // Failed orders are held aside and re-queued after the loop; re-queuing them inside
            // the loop would keep Peek non-null and the loop would never end within one tick.
            while (PluginContext.OrdersCacheQueue.Peek() is not null)
            {
                var deliveryOrder = PluginContext.OrdersCacheQueue.Dequeue();
                var confirmResult = ConfirmHelper.TryConfirm(deliveryOrder);
                
                // An order is re-queued only while TryCount is below 50: one that arrives at 0 is
                // tried at counts 0 to 50, which is 51 attempts, and is then dropped.
                if (!confirmResult && deliveryOrder.TryCount < 50)
                {
                    deliveryOrder.TryCount++;
                    unconfirmedOrders.Add(deliveryOrder);
                    PluginContext.Logger.Error($"Попытка подтверждения {deliveryOrder.TryCount} не удалась, заказ добавлен обратно в очередь.");
                }
            }

            unconfirmedOrders.ForEach(order => PluginContext.OrdersCacheQueue.Enqueue(order));
        }
        catch (Exception ex)
        {
            PluginContext.Logger.Error(ex, "Worker error: " + ex.Message);
        }
    }
}
