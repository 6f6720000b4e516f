using System;
using System.Collections.Generic;

namespace BraneNia.App.Models
{
    /// <summary>
    /// Контракт модели для конфига
    /// </summary>
    public interface IConfig
    {
        #region Settings

        /// <summary>
        /// Включена ли опция расширенного логгирования
        /// </summary>
        bool EnableAdvancedLogging { get; set; }

        /// <summary>
        /// Id установленной копии плагина
        /// </summary>
        Guid MachineId { get; set; }

        /// <summary>
        /// Искомые источники
        /// </summary>
        List<string> OrderSources { get; set; }

        /// <summary>
        /// Искомые типы доставки
        /// </summary>
        List<string> DeliveryTypes { get; set; }

        /// <summary>
        /// Не перезванивать
        /// </summary>
        bool IsEnabledNotCalling { get; set; }

        #endregion
    }
}
