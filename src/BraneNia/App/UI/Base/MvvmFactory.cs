/*
 * Wires the model, view model and view together, then shows the view modally; model.Run runs only
 * after the dialog closes, because ShowDialog blocks until then.
 */
using System.Windows;

namespace BraneNia.App.UI.Base
{
    internal class MvvmFactory
    {
        public static void CreateWindow(BaseModel model, BaseViewModel viewModel, IView view)
        {
            viewModel.SetModel(model, view);
            ((Window)view).DataContext = viewModel;

            model.OnSendMessage += (body, title) => view.ShowMessage(body, title);
            
            view.ShowDialog();
            
            model.Run();
        }
    }
}
