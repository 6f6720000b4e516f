using Newtonsoft.Json;

namespace BraneNia.App.Extensions
{
    /// <summary>
    /// Расширения для object
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Расширение, которое возвращает json-представление объекта
        /// </summary>
        /// <param name="source"></param>
        /// <param name="formatting"></param>
        /// <returns></returns>
        public static string ToJson(this object source, Formatting formatting = Formatting.Indented)
        {
            // Null gives an empty string rather than the JSON text "null"; output is indented
            // unless Formatting.None is passed.
            return source != null
                ? JsonConvert.SerializeObject(source, formatting)
                : string.Empty;
        }

        /// <summary>
        /// <see href="https://stackoverflow.com/a/41165113/8688259"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T CloneObject<T>(this object obj) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
    }
}
