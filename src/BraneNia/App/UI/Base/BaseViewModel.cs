/*
 * Base for view models that holds the model and the view and links the model back to itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace BraneNia.App.UI.Base
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        public BaseModel Model { get; private set; }
        public IView View { get; private set; }

        /// <summary>
        /// Model.ViewModel is set before InitializeViewModel runs, so overrides can cast Model, and
        /// the model can already forward notifications or close the window.
        /// </summary>
        public void SetModel(BaseModel model, IView view)
        {
            Model = model;
            Model.ViewModel = this;
            View = view;

            InitializeViewModel();
        }

        public virtual void InitializeViewModel() { }

        /// <summary>
        /// Основное событие интерфейса 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Вызывает событие PropertyChanged
        /// </summary>
        /// <param name="prop"></param>
        public void OnPropertyChanged([CallerMemberName] string prop = "")
        {
            // Raised directly, or by BaseModel.OnPropertyChanged, which forwards the model's
            // property names here.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
    }
}
