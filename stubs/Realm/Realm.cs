// Stand-in for Realm (not served here). The database file is JSON: one key per class name, each
// holding an array of objects; properties under their MapTo names, linked objects and lists
// inline, byte[] as base64. Only the classes of the default schema can be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Realms.Schema;

namespace Realms
{
    public class RealmConfiguration
    {
        public string DatabasePath { get; }
        public ulong SchemaVersion { get; set; }

        public RealmConfiguration(string databasePath)
        {
            DatabasePath = databasePath;
        }
    }

    public class Realm : IDisposable
    {
        private readonly JObject data;

        private Realm(JObject data)
        {
            this.data = data;
        }

        public static Realm GetInstance(RealmConfiguration config) => new Realm(JObject.Parse(File.ReadAllText(config.DatabasePath)));

        public static void DeleteRealm(RealmConfiguration config) => File.Delete(config.DatabasePath);

        public IQueryable<T> All<T>() where T : RealmObject
        {
            if (!RealmSchema.DefaultTypes.Contains(typeof(T)))
                throw new ArgumentException($"{typeof(T).Name} is not in the schema.");

            var objects = data[typeof(T).Name] ?? new JArray();
            return objects.Select(json => (T)ReadValue(typeof(T), json)).ToList().AsQueryable();
        }

        public void Dispose()
        {
        }

        private static object ReadValue(Type type, JToken json)
        {
            if (typeof(RealmObject).IsAssignableFrom(type))
            {
                var obj = Activator.CreateInstance(type);
                foreach (var property in type.GetProperties())
                {
                    var value = json[property.GetCustomAttribute<MapToAttribute>()?.Mapping ?? property.Name];
                    var isList = property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(IList<>);
                    // A list is never null, as in Realm: a missing one is empty.
                    if ((value == null || value.Type == JTokenType.Null) && !isList) continue;
                    var read = ReadValue(property.PropertyType, value ?? new JArray());
                    if (property.CanWrite)
                        property.SetValue(obj, read);
                    else
                        // Getter-only lists are filled through their backing field, as Realm does.
                        type.GetField($"<{property.Name}>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(obj, read);
                }
                return obj;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))
            {
                var itemType = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (var item in json)
                    list.Add(ReadValue(itemType, item));
                return list;
            }

            return json.ToObject(type);
        }
    }
}
