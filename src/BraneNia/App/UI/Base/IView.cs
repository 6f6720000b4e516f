namespace BraneNia.App.UI.Base
{
    /// <summary>
    /// MvvmFactory and BaseModel cast implementations to Window, so a view must derive from Window.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Показать плагин как новое окно
        /// </summary>
        void Show();

        /// <summary>
        /// Показать плагин как диалоговое окно
        /// </summary>
        /// <returns></returns>
        bool? ShowDialog();

        /// <summary>
        /// Вывести плагин в виде MessageBox
        /// </summary>
        /// <param name="body">Текст сообщения</param>
        /// <param name="title">Заголовок сообщения</param>
        void ShowMessage(string body, string title);
    }
}
