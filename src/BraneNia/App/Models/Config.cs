/*
 * Settings object bound as the plugin's IConfig; ConfigEditor edits four of its values, and
 * MachineId is added to every log event and Sentry tag.
 */
using System;
using System.Collections.Generic;


namespace BraneNia.App.Models
{
    public class Config : IConfig
    {
        public bool EnableAdvancedLogging { get; set; }
        public Guid MachineId { get; set; }
        public List<string> OrderSources { get; set; }
        public List<string> DeliveryTypes { get; set; }
        public bool IsEnabledNotCalling { get; set; }
    }
}
