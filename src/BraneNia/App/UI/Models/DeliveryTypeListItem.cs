/*
 * One selectable delivery type; Save keeps the ItemValue of each selected item.
 */
namespace BraneNia.App.UI.Models
{
    public class DeliveryTypeListItem
    {
        public bool IsSelected { get; set; }
        public string ItemValue { get; set; }
    }
}
