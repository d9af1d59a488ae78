/*
 * Returns the running app's version name, read on each access from its own package info through
 * the Android package manager.
 */
using Android.App;
using Android.Content.PM;
using MibeNor.Interfaces;

namespace MibeNor.Droid
{
    class AppVersionProvider : IAppVersionProvider
    {
        public string AppVersion
        {
            get
            {
                var app = Application.Context;
                PackageManager manager = app.PackageManager;
                var info = manager.GetPackageInfo(app.PackageName, 0);
                return info.VersionName;
            }
        }
    }
}
