using System;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System.Windows.Forms;
using log4net;

namespace VelvoNix
{
    /// <summary>
    /// Reads contacts from the local Outlook install through COM interop.
    /// </summary>
    class OutlookController
    {
        /// <summary>
        /// get all contacts in Default folder of outlook.
        /// </summary>
        /// <returns>all  contacts </returns>
        public Items GetContacts(ref bool isGetContactSuccessful)
        {
            // Returns null and sets the flag false on any COM failure, including when Outlook
            // cannot be started; callers must check the flag or null before use.
            Items items = null;
            try
            {
                Microsoft.Office.Interop.Outlook.Application application = new Microsoft.Office.Interop.Outlook.Application();
                NameSpace nameSpace = application.Session;
                MAPIFolder folder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                // The contacts folder may hold distribution lists too, so only items of the
                // contact message class are kept.
                items = folder.Items.Restrict("[MessageClass]='IPM.Contact'");// restrict to contact only
                isGetContactSuccessful = true;
                return items;
            }
            catch (System.Exception)
            {
                isGetContactSuccessful = false;
                return null;
            }
        }

        /// <summary>
        /// check if outlook install in the system
        /// </summary>
        /// <returns>true: Outlook installed, false: outlook not install</returns>
        public bool IsOutlookInstalled()
        {
            // Tries the version-independent ProgID first; the registry scan below runs only when
            // that is not registered.
            Type outlookType = System.Type.GetTypeFromProgID("Outlook.Application", false);
            if (outlookType == null)
            {
                RegistryKey myKey = null;
                try
                {
                    myKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office", false);
                    if (myKey != null)
                    {
                        // Picks the highest numeric subkey under the Office key, e.g. "15.0" and
                        // "16.0" give 16, whatever the culture's decimal separator; non-numeric
                        // names fail to parse and count as 0.
                        double max = 0;
                        double version = 0;
                        string[] entries = myKey.GetSubKeyNames();
                        for (int i = 0; i < entries.Length; i++)
                        {
                            version = 0;
                            try
                            {
                                version = Convert.ToDouble(entries[i], System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch { }
                            if (version > max) max = version;
                        }
                        myKey.Close();
                        if (max != 0)
                        {
                            // Culture may format 16.5 as "16,5", so commas are swapped for dots to
                            // build a versioned ProgID such as "Outlook.Application.16.5".
                            outlookType = Type.GetTypeFromProgID("Outlook.Application." + max.ToString().Replace(",", "."), false);
                        }
                    }
                }
                catch {
                    if (myKey != null)
                    {
                        myKey.Close();
                    }
                }

            }
            return outlookType != null;

        }
    }
}
