// Stand-in for the Windows app package host, with only the members that UwpLauncher calls: the
// current user's installed packages are the folders under <LocalApplicationData>/Packages, each
// named by its family name, and a package's app list entries are the files in its folder; an entry
// that cannot be started launches with false.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Windows.Management.Deployment
{
    public class PackageManager
    {
        /// <summary>
        /// The user security identifier is not used: the folders belong to the current user.
        /// </summary>
        public IEnumerable<Windows.ApplicationModel.Package> FindPackagesForUser(String userSecurityId)
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Packages");
            if (!Directory.Exists(root))
            {
                return Enumerable.Empty<Windows.ApplicationModel.Package>();
            }

            return Directory.GetDirectories(root).Select(folder => new Windows.ApplicationModel.Package(folder));
        }
    }
}

namespace Windows.ApplicationModel
{
    public class PackageId
    {
        public String FamilyName { get; internal set; }
    }

    public class Package
    {
        private readonly string folder;

        internal Package(string folder)
        {
            this.folder = folder;
            Id = new PackageId { FamilyName = Path.GetFileName(folder) };
        }

        public PackageId Id { get; }

        public Task<IReadOnlyList<Windows.ApplicationModel.Core.AppListEntry>> GetAppListEntriesAsync()
        {
            IReadOnlyList<Windows.ApplicationModel.Core.AppListEntry> entries = Directory.GetFiles(folder)
                .OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => new Windows.ApplicationModel.Core.AppListEntry(file)).ToList();
            return Task.FromResult(entries);
        }
    }
}

namespace Windows.ApplicationModel.Core
{
    public class AppListEntry
    {
        private readonly string file;

        internal AppListEntry(string file)
        {
            this.file = file;
        }

        public Task<bool> LaunchAsync()
        {
            try
            {
                Process.Start(new ProcessStartInfo(file) { UseShellExecute = false });
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The system declined to start the entry.
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }
    }
}
