/*
 * Plugin entry point for the host. Construction initializes PluginContext and starts the plugin,
 * and Dispose stops it and disposes every subscription pushed during Run.
 */
using Resto.Front.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Attributes;

namespace BraneNia
{
    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : IFrontPlugin
    {
        private readonly Stack<IDisposable> subscriptions = new Stack<IDisposable>();

        public EntryPoint()
        {
            try
            {
                PluginContext.Initialize();
                Plugin.Run(subscriptions);
            }
            catch (Exception exc)
            {
                // The error goes to the host's own log rather than PluginContext.Logger, and
                // rethrowing makes construction fail.
                Resto.Front.Api.PluginContext.Log.Error(exc.Message, exc);
                throw;
            }
        }

        public void Dispose()
        {
            try
            {
                Plugin.Stop();
            }
            catch (Exception exc)
            {
                Resto.Front.Api.PluginContext.Log.Error(exc.Message, exc);
            }
            
            // The stack disposes in reverse order of Run: the menu button first, then the handler,
            // then the workers. A RemotingException from one item is ignored, and the remaining
            // items are still disposed.
            while (subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (System.Runtime.Remoting.RemotingException) { }
            }

            Resto.Front.Api.PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
