using Ninject;
using Ninject.Modules;
using System;

namespace BraneNia.App.DependencyInjection.Controllers
{
    /// <summary>
    /// Holds one Ninject kernel built from the module given here. ResetModule rebuilds the kernel
    /// from that module, which drops every binding added to the kernel since.
    /// </summary>
    public class NinjectController : IDisposable
    {
        private readonly NinjectModule Module;

        /// <summary>
        /// Ядро внедрения зависимостей <see cref="StandardKernel"/>
        /// </summary>
        public IKernel Kernel { get; private set; }

        public NinjectController(NinjectModule module)
        {
            Module = module;
            ResetModule();
        }

        /// <summary>
        /// Метод сброса модуля внедрения зависимостей вызывается в конструкторе класса.
        /// Позволяет сбросить зарегистрированные зависимости
        /// </summary>
        public void ResetModule()
        {
            Kernel = new StandardKernel(Module);
        }

        /// <summary>
        /// Устанавливает переданный модуль в <see cref="StandardKernel"/>
        /// </summary>
        public void SetModule(NinjectModule ninjectModule)
        {
            // The stored module is not replaced. A later ResetModule goes back to the module given
            // to the constructor.
            Kernel = new StandardKernel(ninjectModule);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            // Runs only from Dispose(). The finalizer path skips it because the module is a
            // managed object that may already be finalized.
            Module?.Dispose();
        }

        ~NinjectController()
        {
            Dispose(false);
        }
    }
}
