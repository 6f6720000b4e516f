// Stand-in for Ninject (not served here): a kernel that binds a type to a method and resolves it,
// once for a singleton binding and at each Get otherwise. Only what BraneNia calls.
using System;
using System.Collections.Generic;
using Ninject.Modules;

namespace Ninject
{
    /// <summary>
    /// The kernel keeps one binding per type and resolves it through its method, once for a
    /// singleton binding and at each Get otherwise.
    /// </summary>
    public interface IKernel
    {
        Binding<T> Bind<T>();
        T Get<T>();
    }

    public class Binding<T>
    {
        private Func<IKernel, T> method;
        private bool singleton;
        private bool created;
        private T instance;

        internal IKernel Kernel { get; set; }

        public Binding<T> ToMethod(Func<IKernel, T> method)
        {
            this.method = method;
            return this;
        }

        public Binding<T> InSingletonScope()
        {
            singleton = true;
            return this;
        }

        internal T Resolve()
        {
            if (!singleton)
                return method(Kernel);

            lock (this)
            {
                if (!created)
                {
                    instance = method(Kernel);
                    created = true;
                }

                return instance;
            }
        }
    }

    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();

        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Kernel = this;
                module.Load();
            }
        }

        public Binding<T> Bind<T>()
        {
            var binding = new Binding<T> { Kernel = this };
            lock (bindings)
                bindings[typeof(T)] = binding;
            return binding;
        }

        public T Get<T>()
        {
            object binding;
            lock (bindings)
                if (!bindings.TryGetValue(typeof(T), out binding))
                    throw new InvalidOperationException($"No binding for {typeof(T)}.");
            return ((Binding<T>)binding).Resolve();
        }
    }
}

namespace Ninject.Modules
{
    public abstract class NinjectModule : IDisposable
    {
        public IKernel Kernel { get; internal set; }

        public abstract void Load();

        protected Binding<T> Bind<T>() => Kernel.Bind<T>();

        public void Dispose() => Kernel = null;
    }
}
