/*
 * Holds one contact as six string properties: a name, home, work, mobile and other phone numbers,
 * and an identifier. Each is a plain get/set over its own private field, with no checks.
 */
namespace VelvoNix
{
    class ContactClass
    {
        public string ContactName
        {
            get
            {
                return contactName;
            }
            set
            {
                contactName = value;
            }
        }

        public string TelHome
        {
            get
            {
                return telHome;
            }
            set
            {
                telHome = value;
            }
        }

        public string TelWork
        {
            get
            {
                return telWork;
            }
            set
            {
                telWork = value;
            }
        }

        public string TelMobile
        {
            get
            {
                return telMobile;
            }
            set
            {
                telMobile = value;
            }
        }

        public string TelOther
        {
            get
            {
                return telOther;
            }
            set
            {
                telOther = value;
            }
        }

        /// <summary>
        /// The identifier is kept as text like the other properties; nothing here parses or
        /// validates it.
        /// </summary>
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Every backing field starts as an empty string, so a new instance returns empty text, not
        /// null, until a setter stores null.
        /// </summary>
        string contactName = string.Empty;
        string telHome = string.Empty;
        string telWork = string.Empty;
        string telMobile = string.Empty;
        string telOther = string.Empty;
        string id = string.Empty;

    }
}
