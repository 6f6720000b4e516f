/*
 * Configuration editor window that shows messages and collects new order sources through the
 * host's popups and on-screen keyboard.
 */
using BraneNia.App.UI.Base;
using BraneNia.App.UI.ViewModels;
using Resto.Front.Api.UI;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;


namespace BraneNia.App.UI.Views
{
    /// <summary>
    /// Логика взаимодействия для ConfigEditorView.xaml
    /// </summary>
    public partial class ConfigEditorView : Window, IView
    {
        private readonly IViewManager _viewManager;
        public ConfigEditorView(IViewManager viewManager)
        {
            _viewManager = viewManager;
            InitializeComponent();
        }

        public void ShowMessage(string body, string title)
        {
            // The window is minimized while the host popup is shown and restored once ShowOkPopup
            // returns.
            this.WindowState = WindowState.Minimized;

            _viewManager.ShowOkPopup(title, body);

            this.WindowState = WindowState.Normal;
        }

        private void AddSourceButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;

            // A null result adds nothing; any other string, including an empty one, goes through
            // AddSourceCommand to ConfigEditor.AddSource.
            string result = _viewManager.ShowKeyboard("Новый источник", null, false);

            if (result is not null) ((ConfigEditorViewModel)DataContext).AddSourceCommand.Execute(result);

            this.WindowState = WindowState.Normal;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closing the window ends ShowDialog in MvvmFactory, which then calls model.Run.
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
