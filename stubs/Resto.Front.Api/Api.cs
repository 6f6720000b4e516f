// Stand-in for Resto.Front.Api, the plug-in API of iikoFront (not served here): the services and data
// that BraneNia uses, filled in by the host (FrontHost.cs). Only what BraneNia calls.
using System;
using System.Collections.Generic;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    /// <summary>
    /// Declares what the plug-in sees of its host: static PluginContext slots that the host
    /// assigns, services for sign-in, order types, delivery lookup, edit sessions and menu buttons,
    /// delivery change notifications and folder paths, and the order, credential and UI types they
    /// pass around.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
        public static INotificationService Notifications { get; set; }
        public static IPluginIntegrationService Integration { get; set; }
        public static IServiceProvider Services { get; set; }
    }

    public interface IFrontPlugin : IDisposable { }

    public interface ILog
    {
        void Error(string message, Exception exception);
        void Error(string message);
        void Info(string message);
        void Warn(string message);
    }

    public interface IEditSession
    {
        void ChangeDeliveryConfirmTime(DateTime confirmTime, IDeliveryOrder order);
    }

    public interface IOperationService
    {
        ICredentials AuthenticateByPin(string pin);
        IReadOnlyList<IOrderType> GetOrderTypes();
        IDeliveryOrder GetDeliveryOrderById(Guid id);
        IEditSession CreateEditSession();
        void SubmitChanges(ICredentials credentials, IEditSession session);
        IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager, IReceiptPrinter)> action);
    }

    public interface INotificationService
    {
        IObservable<EntityChangedEventArgs<IDeliveryOrder>> DeliveryOrderChanged { get; }
    }

    public interface IPluginIntegrationService
    {
        string GetConfigsDirectoryPath();
        string GetDataStorageDirectoryPath();
    }

    public interface ILicensingService { }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId) { }
    }
}

namespace Resto.Front.Api.Data.Brd
{
    public enum DeliveryStatus { Unconfirmed, New }
}

namespace Resto.Front.Api.Data.Common
{
    public enum EntityEventType { Created, Updated }

    public class EntityChangedEventArgs<T>
    {
        public EntityChangedEventArgs(T entity, EntityEventType eventType)
        {
            Entity = entity;
            EventType = eventType;
        }

        public T Entity { get; }
        public EntityEventType EventType { get; }
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IOrderType
    {
        string Name { get; }
    }

    public interface IDeliveryOrder
    {
        Guid Id { get; }
        Data.Brd.DeliveryStatus DeliveryStatus { get; }
        IOrderType OrderType { get; }
        string OriginName { get; }
        string Comment { get; }
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface ICredentials { }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        ICredentials ShowCheckPermissionPopup(string permissionCode, bool requireConfirmation);
        void ShowOkPopup(string title, string text);
        string ShowKeyboard(string title, string initialText, bool isMultiline);
    }

    public interface IReceiptPrinter { }
}
