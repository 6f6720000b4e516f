namespace BraneNia.App.UI.Base
{
    public interface IView
    {
        void ShowMessage(string body, string title);
        void Show();
        bool? ShowDialog();
    }
}
