/*
 * Registers Ninject bindings that expose the static iiko plugin context (log, services,
 * operations, notifications, integration) for injection, each via a factory that reads the context
 * when resolved.
 */
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;
using Ninject.Modules;

namespace BraneNia.App.DependencyInjection.Modules
{
    /// <summary>
    /// Модуль внедрения зависимостей для плагина
    /// </summary>
    public class PluginContextModule : NinjectModule
    {
        /// <summary>
        /// Загрузка внедрения зависимостей
        /// </summary>
        public override void Load()
        {
            Bind<ILog>().ToMethod(context => Resto.Front.Api.PluginContext.Log);
            // Having no scope, this runs on every resolution, so each injected ICredentials is a
            // fresh PIN login as the plugin user.
            Bind<ICredentials>().ToMethod(context => Resto.Front.Api.PluginContext.Operations.AuthenticateByPin(Consts.IikoUserPin));
            Bind<System.IServiceProvider>().ToMethod(context => Resto.Front.Api.PluginContext.Services);
            Bind<IOperationService>().ToMethod(context => Resto.Front.Api.PluginContext.Operations);
            Bind<INotificationService>().ToMethod(context => Resto.Front.Api.PluginContext.Notifications);
            Bind<IPluginIntegrationService>().ToMethod(context => Resto.Front.Api.PluginContext.Integration);
        }
    }
}
