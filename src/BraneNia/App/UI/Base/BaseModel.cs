/*
 * Base for editor models: it links back to its view model, raises messages for the view to show,
 * and mirrors every property notification to the view model so bindings on either object refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Windows;


namespace BraneNia.App.UI.Base
{
    public abstract class BaseModel : INotifyPropertyChanged
    {
        public delegate void MessageHandler(string body, string title);

        [JsonIgnore]
        public BaseViewModel ViewModel { get; set; }

        public event MessageHandler OnSendMessage;

        protected virtual void SendMessage(string body, string title)
        {
            OnSendMessage?.Invoke(body, title);
        }

        internal virtual void Run() { }

        protected void Close()
        {
            // Needs ViewModel set by SetModel and a view that is a Window; Dispatcher.Invoke lets
            // Save close the window even when called off the UI thread.
            var window = (Window)ViewModel.View;
            window.Dispatcher.Invoke(() =>
            {
                window.Close();
            });
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
            ViewModel?.OnPropertyChanged(prop);
        }
    }
}
