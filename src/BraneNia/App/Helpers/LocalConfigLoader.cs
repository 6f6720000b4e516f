/*
 * Loads the plugin config from its local JSON file, creating and saving a default one the first
 * time.
 */
using BraneNia.App.Extensions;
using BraneNia.App.Models;
using System;
using System.Collections.Generic;
using System.IO;

namespace BraneNia.App.Helpers
{
    /// <summary>
    /// Загрузчик локального конфига
    /// </summary>
    public static class LocalConfigLoader
    {
        /// <summary>
        /// Загрузка/создание локальнего конфига
        /// </summary>
        /// <returns><see cref="Config"/></returns>
        public static Config Load()
        {
            var filePath = ConfigHelper.GetPath();

            if (File.Exists(filePath))
                return File.ReadAllText(filePath).GetObjectFromJson<Config>();

            // Defaults watch every current order type and no order sources; IsEnabledNotCalling
            // stays false.
            var config = new Config
            {
                EnableAdvancedLogging = true,
                MachineId = Guid.NewGuid(),
                OrderSources = new List<string>(),
                DeliveryTypes = DeliveryTypesCreator.GetList()
            };

            // Saving before returning keeps the generated MachineId the same on later loads.
            File.WriteAllText(filePath, config.ToJson());

            return config;
        }
    }
}
