// ReSharper disable once CheckNamespace
namespace BraneNia
{
    /// <summary>
    /// Глобальные константы плагина
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Пин сотрудника, от лица которого плагин отправляет какие-либо данные в Iiko
        /// </summary>
        public const string IikoUserPin = "<IIKO_USER_PIN>";

        /// <summary>
        /// Идентификатор модуля лицензии плагина
        /// </summary>
        public const int PluginLicenseModuleId = 21016318;

        /// <summary>
        /// Sentry DSN
        /// </summary>
        public const string SentryDsn = "https://public-key@sentry.example/1";

        /// <summary>
        /// Url логгирования
        /// </summary>
        public const string ElkUrl = "https://logs.example";

        /// <summary>
        /// Версия релиза
        /// </summary>
        public const string ReleaseVersion = "0.26.2.2";

        /// <summary>
        /// Тип релиза
        /// </summary>
        public const string ReleaseType = "official";

        /// <summary>
        /// Наименование проекта
        /// </summary>
        public const string ProjectName = "iiko-cyteza";

        /// <summary>
        /// Исходное наименование
        /// </summary>
        public const string SourceName = "plugin";

        /// <summary>
        /// Наименование плагина
        /// </summary>
        public const string PluginName = "BraneNia";

        /// <summary>
        /// Имя файла конфигурации плагина
        /// </summary>
        public const string ConfigFileName = "cyteza_config.json";
    }
}
