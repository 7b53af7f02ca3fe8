// Stand-in for the Windows package manager (Windows.Management.Deployment) of a machine with no
// store apps installed.
using System.Collections.Generic;
using Windows.ApplicationModel;

namespace Windows.ApplicationModel
{
    public class PackageId
    {
        public string FullName { get; internal set; }
    }

    public class Package
    {
        public PackageId Id { get; internal set; }
    }
}

namespace Windows.Management.Deployment
{
    public class PackageManager
    {
        public IEnumerable<Package> FindPackagesForUser(string userSecurityId)
        {
            return new List<Package>();
        }
    }
}
