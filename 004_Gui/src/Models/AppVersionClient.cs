/*
 * Reads the running assembly's version and the newest published version, which is field "appstore"
 * of document "1" in the Firestore collection "version". Both values go through AppVersion, so a
 * malformed value throws InvalidVersionException.
 */
using Google.Cloud.Firestore;
using System.Reflection;
using System.Threading.Tasks;

namespace Gui.Models
{
	public class AppVersionClient : IAppVersionClient
	{
		public AppVersion GetAppVersion()
		{
			return new AppVersion(Assembly.GetExecutingAssembly().GetName().Version.ToString());
		}

		public async Task<AppVersion> GetLatestAppVersion()
		{
			var firebaseDB = FirestoreDb.Create("YOUR_FIRESTORE_PROJECT_ID");
			var doc = firebaseDB.Collection("version").Document("1");
			var snapshot = await doc.GetSnapshotAsync();
			return new AppVersion(snapshot.GetValue<string>("appstore"));
		}
	}
}
