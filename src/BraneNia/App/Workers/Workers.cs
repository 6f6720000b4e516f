/*
 * Starts the plugin's background workers and pushes them, grouped in one CompositeDisposable, onto
 * the shared disposal stack.
 */
using Awesome.Iiko.Worker;
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;


namespace BraneNia.App.Workers
{
    public static class Workers
    {
        public static void Initialize(Stack<IDisposable> subscriptions)
        {
            var subscription = new CompositeDisposable();

            subscription.Add(new ConfirmWorker());

            subscriptions.Push(subscription);
        }
    }
}
