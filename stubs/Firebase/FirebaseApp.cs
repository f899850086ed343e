// Stand-in for Firebase (Firebase.App): the app and its dependency check, which finds everything
// available; and the editor extension that sets the app's database URL.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public class AppOptions
    {
        public Uri DatabaseUrl { get; set; }
    }

    public class FirebaseApp
    {
        static FirebaseApp defaultInstance;

        public AppOptions Options { get; } = new AppOptions();

        public static FirebaseApp DefaultInstance
        {
            get { return defaultInstance ?? (defaultInstance = new FirebaseApp()); }
        }

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(CheckDependencies());
        }

        public static DependencyStatus CheckDependencies()
        {
            // This stub always reports Available, unlike Firebase, which on Android checks the
            // device's Google Play services and can report them missing.
            return DependencyStatus.Available;
        }
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string databaseUrl)
        {
            app.Options.DatabaseUrl = string.IsNullOrEmpty(databaseUrl) ? null : new Uri(databaseUrl);
        }

        public static void SetEditorDatabaseUrl(this FirebaseApp app, Uri databaseUrl)
        {
            app.Options.DatabaseUrl = databaseUrl;
        }
    }
}
