using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using System;
using BraneNia.App.LogEventSinks;

namespace BraneNia.App.Extensions
{
    /// <summary>
    /// Sink расширения для конфигурации логггирования
    /// </summary>
    public static class LoggerSinkConfigurationExtensions
    {
        /// <summary>
        /// Добавление кастомного Sink в конфигурацию логгирования Iiko
        /// </summary>
        /// <param name="loggerConfiguration"></param>
        /// <param name="formatProvider"><see cref="IFormatProvider"/></param>
        /// <returns>Измененная конфигурация <see cref="LoggerConfiguration"/></returns>
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            // Each call registers another IikoSink instance, so calling it twice writes every
            // event twice; returns the parent configuration for chaining.
            return loggerConfiguration.Sink(new IikoSink(formatProvider));
        }
    }
}
