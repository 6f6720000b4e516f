/*
 * View model for the configuration editor that passes the model's data through and wraps the
 * model's three actions as commands.
 */
using BraneNia.App.Models;
using BraneNia.App.UI.Base;
using BraneNia.App.UI.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace BraneNia.App.UI.ViewModels
{
    public class ConfigEditorViewModel : BaseViewModel
    {
        private ConfigEditor _model { get; set; }

        public override void InitializeViewModel()
        {
            // Runs from SetModel, so _model stays null until the factory has linked the model.
            _model =  (ConfigEditor)this.Model;           
        }

        public IConfig Config => _model.Config;
        public ObservableCollection<string> OrderSources => _model.OrderSources;
        public List<DeliveryTypeListItem> DeliveryTypes => _model.DeliveryTypes;
        /// <summary>
        /// Each read builds a new RelayCommand; the commands hold no state, so a fresh one behaves
        /// the same.
        /// </summary>
        public RelayCommand SaveCommand => new RelayCommand(obj =>
        {
            _model.Save();
        });

        public RelayCommand DeleteSourceCommand => new RelayCommand(obj =>
        {
            _model.DeleteSource(obj);
        });
        public RelayCommand AddSourceCommand => new RelayCommand(obj =>
        {
            _model.AddSource(obj);
        });
    }
}
