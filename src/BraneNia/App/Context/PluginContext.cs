/*
 * Gives the whole plugin one static access point to a Ninject kernel. A static constructor builds
 * the controller from PluginContextModule, and every property resolves its service from that
 * kernel each time it is read. Initialize adds lazy singleton bindings for the Serilog logger, the
 * local config, the delivery order cache and the queue over that cache. Initialize must run before
 * Logger, Config, OrdersCache or OrdersCacheQueue are read. Because the bindings are factories,
 * resolving Logger for the first time loads Config, and resolving OrdersCache for the first time
 * builds Logger.
 */
using System;
using Ninject;
using Resto.Front.Api;
using Awesome.Iiko.Cache;
using BraneNia.App.Models;
using Serilog;
using Resto.Front.Api.Data.Security;
using BraneNia.App.DependencyInjection.Controllers;
using Ninject.Modules;
using BraneNia.App.DependencyInjection.Modules;
using Serilog.Core;
using Serilog.Sinks.Http;
using BraneNia.App.LogEventSinks;
using BraneNia.App.Extensions;
using BraneNia.App.Helpers;
using Microsoft.Extensions.Configuration;
using Serilog.Events;
using Sentry.Serilog;
using Sentry;

namespace BraneNia
{
    public static class PluginContext
    {
        private static readonly NinjectController Controller;
        static PluginContext()
        {
            Controller = new NinjectController(new PluginContextModule());
        }

        public static IKernel Kernel => Controller.Kernel;

        /// <summary>
        /// Ядро логгирования айкои
        /// </summary>
        public static ILog IikoLogger => Get<ILog>();

        /// <summary>
        /// Ядро логгирования Serilog
        /// </summary>
        public static Serilog.ILogger Logger => Get<Serilog.ILogger>();

        /// <summary>
        /// Предоставляет данные, идентифицирующие пользователя, для внешних систем.
        /// </summary>
        public static ICredentials Credentials => Get<ICredentials>();
        /// <summary>
        /// Провайдер сервисов
        /// </summary>
        public static IServiceProvider Services => Get<IServiceProvider>();
        /// <summary>
        /// Провайдер службы лицензирования плагинов
        /// </summary>
        public static ILicensingService Licensing => Get<ILicensingService>();
        /// <summary>
        /// Провайдер эксемпляра системы из которой можно получить гостя
        /// </summary>
        public static IOperationService Operations => Get<IOperationService>();
        public static INotificationService Notifications => Get<INotificationService>();
        /// <summary>
        /// Провайдер сервиса-обработчика интеграций
        /// </summary>
        public static IPluginIntegrationService Integration => Get<IPluginIntegrationService>();

        public static IConfig Config => Get<IConfig>();
        public static ICache<DeliveryOrder> OrdersCache => Get<ICache<DeliveryOrder>>();
        public static ICachedQueue<DeliveryOrder> OrdersCacheQueue => Get<ICachedQueue<DeliveryOrder>>();

        public static T Get<T>()
        {
            // Each call goes back to the kernel, so the lifetime of the returned object is
            // whatever its binding sets; the bindings in Initialize make one shared instance.
            return Kernel.Get<T>();
        }

        /// <summary>
        /// Сброс настроек модуля Ninject
        /// </summary>
        public static void ResetModule()
        {
            Controller.ResetModule();
        }

        public static void SetModule(NinjectModule module)
        {
            Controller.SetModule(module);
        }


        /// <summary>
        /// Инициализация сервиса логгирования
        /// </summary>
        private static void InitializeLogger()
        {
            // The factory runs only on first resolution, and InSingletonScope keeps that logger
            // for the rest of the kernel's life; because it reads Config.MachineId, the IConfig
            // binding from Initialize must exist before any code logs.
            Kernel.Bind<Serilog.ILogger>()
                .ToMethod(context =>
                {
                    // Each event carries the five enriched properties and goes to three sinks: the
                    // HTTP sink at the ELK URL constant, Sentry, and the host log through
                    // IikoSink.
                    return new LoggerConfiguration()
                        .Enrich.WithProperty("ProjectName", Consts.ProjectName)
                        .Enrich.WithProperty("SourceName", Consts.SourceName)
                        .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                        .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                        .Enrich.WithProperty("MachineId", Config.MachineId)
                        .WriteTo.Http(Consts.ElkUrl, null, null, 1000)
                        .WriteTo.Sentry(options =>
                        {
                            options.Dsn = Consts.SentryDsn;
                            options.SendDefaultPii = true;
                            options.StackTraceMode = StackTraceMode.Enhanced;
                            options.Environment = Consts.ReleaseType;
                            options.Release = Consts.ReleaseVersion;
                            // Sentry receives events and breadcrumbs only at Warning or higher;
                            // lower levels still reach the HTTP and host sinks.
                            options.MinimumBreadcrumbLevel = LogEventLevel.Warning;
                            options.MinimumEventLevel = LogEventLevel.Warning;
                            options.DefaultTags.Add("ProjectName", Consts.ProjectName);
                            options.DefaultTags.Add("SourceName", Consts.SourceName);
                            options.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
                            options.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
                            // Tag values are strings, so the Guid is converted here, while the
                            // enricher above keeps it as a Guid property.
                            options.DefaultTags.Add("MachineId", Config.MachineId.ToString());
                        })
                        .WriteTo.IikoSink()
                        
                        .CreateLogger();
                }).InSingletonScope();
        }

        public static void Initialize()
        {
            // All three bindings below are lazy as well, so their order inside Initialize does not
            // matter; they only need to be registered before the first Get.
            InitializeLogger();

            Kernel.Bind<IConfig>()
                .ToMethod(context =>
                {
                    // The config is loaded once and then shared, so ConfigEditor.Save writes
                    // straight into this instance and its changes apply in memory without a
                    // reload.
                    return LocalConfigLoader.Load();
                }).InSingletonScope();

            Kernel.Bind<ICache<DeliveryOrder>>()
                .ToMethod(context =>

                {
                    // Cache files go to the host's plugin data storage directory under the region
                    // "DeliveryOrder" and are cleaned every hour; building the cache resolves
                    // Integration and Logger.
                    return new CacheBuilder()
                    .SetFolderPath(Integration.GetDataStorageDirectoryPath())
                    .SetRegionName("DeliveryOrder")
                    .SetLogger(Logger)
                    .SetCleanInterval(TimeSpan.FromHours(1))
                    .GetCache<DeliveryOrder>();
                }).InSingletonScope();

            Kernel.Bind<ICachedQueue<DeliveryOrder>>()
                .ToMethod(context =>
                {
                    // The queue wraps the same singleton cache that OrdersCache returns.
                    return new CachedQueue<DeliveryOrder>(OrdersCache);
                }).InSingletonScope();

        }
    }
}
