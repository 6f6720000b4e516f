/*
 * Starts the plugin's parts on the shared subscription stack: the workers first, then the delivery
 * handler and the config menu button, so EntryPoint.Dispose removes them in reverse order.
 */
using System;
using System.Collections.Generic;
using BraneNia.App.Handlers.IikoNotifications;
using BraneNia.App.Processors;
using BraneNia.App.Workers;

namespace BraneNia
{
    public static class Plugin
    {
        public static void Run(Stack<IDisposable> subscriptions)
        {
            // Start all workers
            Workers.Initialize(subscriptions);

            // Start all event handlers
            subscriptions.Push(new NewDeliveryHandler());
            subscriptions.Push(new PluginConfigEditProcessor());
        }

        public static void Stop()
        {
        }
    }
}
