// Stand-in for iikoFront itself, the host that loads the plug-in (not rebuilt here): order types and
// deliveries in memory, plugins-menu buttons, configs and data folders under a root folder, and a log
// written with its levels. Any pin signs in: sign-in is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace IikoFront
{
    /// <summary>
    /// The constructor creates the configs and data folders under the root and sets itself as
    /// PluginContext's log, operations, notifications and integration. AddDelivery holds a
    /// delivery, then announces it as Created. Hold and Announce can also be called apart, so a
    /// delivery the host does not hold can be announced. SubmitChanges finds each session delivery
    /// by Id, which throws KeyNotFoundException if it is not held. It then sets the ConfirmTime,
    /// marks the delivery New and announces it as Updated, calling subscribers on the same thread
    /// as Subject.OnNext does.
    /// </summary>
    public class OrderType : IOrderType
    {
        public string Name { get; set; }
    }

    public class Delivery : IDeliveryOrder
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public DeliveryStatus DeliveryStatus { get; set; }
        public IOrderType OrderType { get; set; }
        public string OriginName { get; set; }
        public string Comment { get; set; }
        public DateTime? ConfirmTime { get; set; }
    }

    public class FrontHost : ILog, IOperationService, INotificationService, IPluginIntegrationService
    {
        private class Credentials : ICredentials { }

        private class EditSession : IEditSession
        {
            public readonly List<(DateTime, IDeliveryOrder)> ConfirmTimes = new List<(DateTime, IDeliveryOrder)>();

            public void ChangeDeliveryConfirmTime(DateTime confirmTime, IDeliveryOrder order) => ConfirmTimes.Add((confirmTime, order));
        }

        private readonly string root;
        private readonly TextWriter log;
        private readonly List<IOrderType> orderTypes;
        private readonly Dictionary<Guid, Delivery> deliveries = new Dictionary<Guid, Delivery>();
        private readonly Subject<EntityChangedEventArgs<IDeliveryOrder>> deliveryOrderChanged = new Subject<EntityChangedEventArgs<IDeliveryOrder>>();

        public FrontHost(string root, IEnumerable<string> orderTypeNames, TextWriter log = null)
        {
            this.root = root;
            this.log = TextWriter.Synchronized(log ?? Console.Out);
            orderTypes = orderTypeNames.Select(name => (IOrderType)new OrderType { Name = name }).ToList();
            Directory.CreateDirectory(GetConfigsDirectoryPath());
            Directory.CreateDirectory(GetDataStorageDirectoryPath());

            Resto.Front.Api.PluginContext.Log = this;
            Resto.Front.Api.PluginContext.Operations = this;
            Resto.Front.Api.PluginContext.Notifications = this;
            Resto.Front.Api.PluginContext.Integration = this;
        }

        public Dictionary<string, Action<(IViewManager, IReceiptPrinter)>> PluginsMenu { get; } = new Dictionary<string, Action<(IViewManager, IReceiptPrinter)>>();

        public IObservable<EntityChangedEventArgs<IDeliveryOrder>> DeliveryOrderChanged => deliveryOrderChanged;

        public IReadOnlyList<IOrderType> GetOrderTypes() => orderTypes;

        public string GetConfigsDirectoryPath() => Path.Combine(root, "configs");

        public string GetDataStorageDirectoryPath() => Path.Combine(root, "data");

        /// <summary>A delivery that arrives: the host holds it and announces it as Created.</summary>
        public void AddDelivery(Delivery delivery)
        {
            Hold(delivery);
            Announce(delivery, EntityEventType.Created);
        }

        public void Hold(Delivery delivery)
        {
            lock (deliveries)
                deliveries[delivery.Id] = delivery;
        }

        public void Announce(IDeliveryOrder delivery, EntityEventType eventType) =>
            deliveryOrderChanged.OnNext(new EntityChangedEventArgs<IDeliveryOrder>(delivery, eventType));

        public IDeliveryOrder GetDeliveryOrderById(Guid id)
        {
            lock (deliveries)
                return deliveries.TryGetValue(id, out var delivery) ? delivery : throw new KeyNotFoundException($"Delivery order {id} not found.");
        }

        public ICredentials AuthenticateByPin(string pin) => new Credentials();

        public IEditSession CreateEditSession() => new EditSession();

        public void SubmitChanges(ICredentials credentials, IEditSession session)
        {
            foreach (var (confirmTime, order) in ((EditSession)session).ConfirmTimes)
            {
                var delivery = (Delivery)GetDeliveryOrderById(order.Id);
                delivery.ConfirmTime = confirmTime;
                delivery.DeliveryStatus = DeliveryStatus.New;
                Announce(delivery, EntityEventType.Updated);
            }
        }

        public IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager, IReceiptPrinter)> action)
        {
            PluginsMenu.Add(caption, action);
            return Disposable.Create(() => PluginsMenu.Remove(caption));
        }

        public void Error(string message, Exception exception) => Write("ERROR", message + Environment.NewLine + exception);
        public void Error(string message) => Write("ERROR", message);
        public void Info(string message) => Write("INFO", message);
        public void Warn(string message) => Write("WARN", message);

        private void Write(string level, string message) => log.WriteLine($"{level} {message}");
    }
}
