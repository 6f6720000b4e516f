/*
 * Builds order type lists from the order types iiko currently reports: plain names for the default
 * config, or list items for the settings UI with those already in the config marked selected.
 */
using BraneNia.App.Models;
using BraneNia.App.UI.Models;
using Resto.Front.Api;
using System.Collections.Generic;
using System.Linq;

namespace BraneNia.App.Helpers
{
    internal class DeliveryTypesCreator
    {
        internal static List<DeliveryTypeListItem> GetList(IConfig config)
        {
            List<DeliveryTypeListItem> listDeliveryTypes = PluginContext.Operations.GetOrderTypes()
                                                                                   .Select(type => type.Name)
                                                                                   .Select(d => new DeliveryTypeListItem { ItemValue = d }).ToList();

            // Matching is exact, case-sensitive name equality against config.DeliveryTypes; names
            // absent from iiko are not added.
            listDeliveryTypes.Where(p => config.DeliveryTypes.Contains(p.ItemValue)).ToList().ForEach(p => p.IsSelected = true);
            return listDeliveryTypes;
        }

        internal static List<string> GetList()
        {
            return PluginContext.Operations.GetOrderTypes()
                                    .Select(type => type.Name).ToList();
        }
    }
}
