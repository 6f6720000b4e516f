using Newtonsoft.Json;

namespace BraneNia.App.Extensions
{
    /// <summary>
    /// Расширения для string
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Возвращает объект, полученный из json-строки
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T GetObjectFromJson<T>(this string source) where T : class => JsonConvert.DeserializeObject<T>(source);
    }
}
