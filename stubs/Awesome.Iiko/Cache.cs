// Stand-in for Awesome.Iiko.Cache (not served here): a cache kept as a JSON file in a folder and region,
// and a thread-safe queue on it, so that what is queued outlives a restart. Only what BraneNia calls.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Serilog;

namespace Awesome.Iiko.Cache
{
    public interface ICache<T>
    {
        List<T> Read();
        void Write(IEnumerable<T> items);
    }

    public interface ICachedQueue<T>
    {
        void Enqueue(T item);
        T Dequeue();
        T Peek();
    }

    public class CacheBuilder
    {
        private string folderPath;
        private string regionName;

        public CacheBuilder SetFolderPath(string path) { folderPath = path; return this; }
        public CacheBuilder SetRegionName(string name) { regionName = name; return this; }

        // Nothing here logs, and entries stay until they are taken out: nothing expires, so there is nothing to clean.
        public CacheBuilder SetLogger(ILogger log) => this;
        public CacheBuilder SetCleanInterval(TimeSpan interval) => this;

        public ICache<T> GetCache<T>() => new FileCache<T>(Path.Combine(folderPath, regionName + ".json"));
    }

    internal class FileCache<T> : ICache<T>
    {
        private readonly string path;

        public FileCache(string path) => this.path = path;

        public List<T> Read() => File.Exists(path) ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(path)) : new List<T>();

        public void Write(IEnumerable<T> items) => File.WriteAllText(path, JsonConvert.SerializeObject(items));
    }

    public class CachedQueue<T> : ICachedQueue<T> where T : class
    {
        private readonly ICache<T> cache;
        private readonly Queue<T> queue;

        public CachedQueue(ICache<T> cache)
        {
            this.cache = cache;
            queue = new Queue<T>(cache.Read());
        }

        public void Enqueue(T item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                cache.Write(queue);
            }
        }

        public T Dequeue()
        {
            lock (queue)
            {
                var item = queue.Dequeue();
                cache.Write(queue);
                return item;
            }
        }

        public T Peek()
        {
            lock (queue)
                return queue.Count == 0 ? null : queue.Peek();
        }
    }
}
