/*
 * Lists packages installed for the current user and launches one by family name, blocking on the
 * asynchronous Windows Runtime calls so callers get plain results.
 */
using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections.Generic;


namespace UwpLauncher
{
    internal static class CommonHelper
    {
        internal static IEnumerable<Windows.ApplicationModel.Package> GetUserPackages()
        {
            // An empty user identifier selects the current user.
            return new Windows.Management.Deployment.PackageManager().FindPackagesForUser(string.Empty).ToArray();
        }

        internal static Boolean IsInstalled(String packageFamilyName)
        {
            Boolean ret = false;
            var packages = GetUserPackages();
            foreach (Windows.ApplicationModel.Package package in packages)
            {
                // Matching is by substring, so any family name containing the text counts.
                if (package.Id.FamilyName.Contains(packageFamilyName)) ret = true;
            }

            return ret;
        }

        internal static Boolean Launch(String packageFamilyName)
        {
            foreach (Windows.ApplicationModel.Package uwp in GetUserPackages())
            {
                if (uwp.Id.FamilyName.Contains(packageFamilyName))
                {
                    Windows.ApplicationModel.Core.AppListEntry[] appListEntries = System.Threading.Tasks.Task
                        .Run(async () => await uwp.GetAppListEntriesAsync()).Result.ToArray();
                    // If the first matching package has no app list entries, the search stops and
                    // false is returned without trying later packages.
                    if (appListEntries.Length == 0) break;
                    // Only the first entry is launched; its launch result is returned.
                    return System.Threading.Tasks.Task.Run(async () => await appListEntries.First().LaunchAsync()).Result;
                }
            }

            return false;
        }
    }
}
