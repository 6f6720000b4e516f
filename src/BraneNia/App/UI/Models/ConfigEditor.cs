/*
 * Model behind the configuration editor. It works on a CloneObject result of the shared config,
 * keeps the order sources in an observable list and the delivery types as selectable items. Save
 * copies the edits back into the shared config, writes it to the file as indented JSON and closes
 * the window.
 */
using BraneNia.App.Extensions;
using BraneNia.App.Helpers;
using BraneNia.App.Models;
using BraneNia.App.UI.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;


namespace BraneNia.App.UI.Models
{
    public class ConfigEditor : BaseModel
    {
        public List<DeliveryTypeListItem> DeliveryTypes { get; set; }
        public ObservableCollection<string> OrderSources { get; set; }
        public IConfig Config { get; set; }

        public ConfigEditor() 
        {
            try
            {
                Config = PluginContext.Config.CloneObject<Config>();
                DeliveryTypes = DeliveryTypesCreator.GetList(Config);
                OrderSources = new ObservableCollection<string>(Config.OrderSources);
            }
            catch (Exception ex) 
            {
                // On failure the properties stay null, the view gets no data, and the error is
                // only logged.
                PluginContext.Logger.Error(ex, ex.Message);
            }
        }

        internal void DeleteSource(object obj)
        {
            // Removes only the first matching entry; AddSource does not prevent duplicates.
            OrderSources.Remove(obj.ToString());
        }

        internal void AddSource(object obj)
        {
            OrderSources.Add(obj.ToString());
        }

        internal void Save()
        {
            try
            {
                
                // Only the values of selected items are kept: items A (selected) and B (not
                // selected) save the list ["A"]. Fields not set here, such as MachineId, keep
                // their shared values.
                PluginContext.Config.DeliveryTypes = DeliveryTypes.Where(p => p.IsSelected).Select(p => p.ItemValue).ToList();
                PluginContext.Config.EnableAdvancedLogging = Config.EnableAdvancedLogging;
                PluginContext.Config.IsEnabledNotCalling = Config.IsEnabledNotCalling;
                PluginContext.Config.OrderSources = OrderSources.ToList();
                // The shared singleton is changed before the file write, so if the write fails,
                // the new values still stay in memory for this session.
                File.WriteAllText(ConfigHelper.GetPath(), PluginContext.Config.ToJson(Formatting.Indented));
                SendMessage("Конфигурация сохранена", "");
                base.Close();
            }
            catch (Exception ex) 
            {
                SendMessage("Ошибка при попытке сохранить конфигурацию", "Ошибка");
                // Logs the inner exception's message when there is one, otherwise the exception's
                // own message.
                PluginContext.Logger.Error((ex.InnerException ?? ex).Message);
            }
        }
    }
}
