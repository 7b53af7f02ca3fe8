// Stand-in for Outlook's interop library (Microsoft.Office.Interop.Outlook). Outlook is another
// program and is not rebuilt: its contacts folder is read from the CSV file that the environment
// variable GARSATO_OUTLOOK names, one contact a line: first name, last name, home, business,
// mobile, other. Without the variable the folder is empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public class Application
    {
        public NameSpace Session
        {
            get { return new NameSpace(); }
        }
    }

    public class NameSpace
    {
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return new MAPIFolder();
        }
    }

    public class MAPIFolder
    {
        public Items Items
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("GARSATO_OUTLOOK");
                if (string.IsNullOrEmpty(file))
                {
                    return new Items(new List<ContactItem>());
                }
                return new Items(File.ReadAllLines(file).Where(line => line.Trim().Length > 0).Select(line =>
                {
                    string[] f = line.Split(',').Concat(Enumerable.Repeat(string.Empty, 6)).Select(v => v.Trim()).ToArray();
                    return new ContactItem
                    {
                        FirstName = f[0], LastName = f[1], HomeTelephoneNumber = f[2],
                        BusinessTelephoneNumber = f[3], MobileTelephoneNumber = f[4], OtherTelephoneNumber = f[5]
                    };
                }).ToList());
            }
        }
    }

    public class Items : IEnumerable
    {
        private readonly List<ContactItem> m_items;

        internal Items(List<ContactItem> items)
        {
            m_items = items;
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>
        /// Keeps the items whose message class is the one the filter "[MessageClass]='...'" names.
        /// </summary>
        public Items Restrict(string filter)
        {
            string messageClass = Regex.Match(filter, @"\[MessageClass\]\s*=\s*'([^']*)'").Groups[1].Value;
            return new Items(m_items.Where(item => item.MessageClass == messageClass).ToList());
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    public class ContactItem
    {
        internal readonly string MessageClass = "IPM.Contact";

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string HomeTelephoneNumber { get; set; }

        public string BusinessTelephoneNumber { get; set; }

        public string MobileTelephoneNumber { get; set; }

        public string OtherTelephoneNumber { get; set; }
    }
}
