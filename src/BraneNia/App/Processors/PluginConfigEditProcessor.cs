/*
 * Adds a button to the host's plugins menu that opens the configuration editor, and removes that
 * button when disposed.
 */
using BraneNia.App.UI.Base;
using BraneNia.App.UI.Models;
using BraneNia.App.UI.ViewModels;
using BraneNia.App.UI.Views;
using Resto.Front.Api.UI;
using Resto.Front.Api;
using System;
using System.Threading;

namespace BraneNia.App.Processors
{
    class PluginConfigEditProcessor : IDisposable
    {
        private readonly IDisposable subscription;

        internal PluginConfigEditProcessor()
        {
            subscription = PluginContext.Operations.AddButtonToPluginsMenu("Конфигурация автоподтверждения доставок", Edit);
        }

        private void Edit((IViewManager, IReceiptPrinter) arg)
        {
            // A null result from the permission popup ends the handler without opening the editor.
            if (arg.Item1.ShowCheckPermissionPopup("B_ADM", true) is null) return;

            // The window runs on its own STA thread, as WPF requires. Join blocks the menu
            // callback until the dialog closes and MvvmFactory.CreateWindow returns, and
            // exceptions are logged inside the thread.
            Thread thread = new Thread(() =>
            {
                try
                {
                    MvvmFactory.CreateWindow(new ConfigEditor(), new ConfigEditorViewModel(), new ConfigEditorView(arg.Item1));
                }
                catch (Exception ex)
                {
                    PluginContext.Logger.Error(ex, ex.Message);
                }
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        public void Dispose()
        {
            subscription.Dispose();
        }
    }
}
