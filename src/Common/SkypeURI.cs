/*
 * Reports whether an installed Windows app package's full name starts with Microsoft.SkypeApp.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows;
using Windows.ApplicationModel;
using Windows.Management.Deployment;

namespace VelvoNix.Common
{
    public class SkypeURI
    {
        public bool DetectSkypeApp()
        {
            bool result = false;
            try
            {
                PackageManager pkgMgr = new PackageManager();
                string currentUser = ""; 
                IEnumerable<Package> packages = pkgMgr.FindPackagesForUser(currentUser);
                foreach (Package package in packages)
                {                                      
                    // Both sides are lowercased, so the prefix test ignores case; the first match
                    // ends the search with true.
                    if (package.Id.FullName.ToLower().StartsWith("Microsoft.SkypeApp".ToLower()))
                    {                      
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and the result is reported as false.
                Utility.GetLogger().Error(e.Message, e);
                result = false;
            }
            return  result;          
        }
    }
}
