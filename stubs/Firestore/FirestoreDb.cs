// Plain stand-in for the Firestore server (not served here): documents are read from a JSON file
// on this machine, named by the environment variable FIRESTORE_DATA_FILE:
// { "collection": { "document": { "field": value } } }.
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Google.Cloud.Firestore
{
    /// <summary>
    /// Create ignores the project id and opens no connection, unlike the real FirestoreDb.Create,
    /// which builds a client for that project.
    /// </summary>
    public class FirestoreDb
    {
        internal const string DataFileSetting = "FIRESTORE_DATA_FILE";

        public static FirestoreDb Create(string projectId) => new FirestoreDb();

        public CollectionReference Collection(string path) => new CollectionReference(path);
    }

    public class CollectionReference
    {
        private readonly string path;

        internal CollectionReference(string path)
        {
            this.path = path;
        }

        public DocumentReference Document(string path) => new DocumentReference(this.path, path);
    }

    public class DocumentReference
    {
        private readonly string collection;
        private readonly string id;

        internal DocumentReference(string collection, string id)
        {
            this.collection = collection;
            this.id = id;
        }

        public async Task<DocumentSnapshot> GetSnapshotAsync()
        {
            var file = Environment.GetEnvironmentVariable(FirestoreDb.DataFileSetting)
                ?? throw new InvalidOperationException($"{FirestoreDb.DataFileSetting} names no data file.");
            var data = JObject.Parse(await File.ReadAllTextAsync(file));
            return new DocumentSnapshot(data[collection]?[id] as JObject);
        }
    }

    public class DocumentSnapshot
    {
        private readonly JObject fields;

        internal DocumentSnapshot(JObject fields)
        {
            this.fields = fields;
        }

        public T GetValue<T>(string path) => (fields?[path] ?? throw new InvalidOperationException($"No field {path}.")).ToObject<T>();
    }
}
