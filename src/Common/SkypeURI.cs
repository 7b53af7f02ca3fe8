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
                    string displayName = package.DisplayName;
                    string description = package.Description;
                    string p_ID = package.Id.FullName;
                    string publisherDisplayName = package.PublisherDisplayName;
                    if (p_ID.ToLower().StartsWith("Microsoft.SkypeApp".ToLower()))
                    {                      
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Utility.GetLogger().Error(e.Message, e);
                result = false;
            }
            return  result;          
        }
    }
}
