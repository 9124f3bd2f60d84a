using Opalis.QuickIntegrationKit;
using System.DirectoryServices;

namespace Active_Directory
{
    /// <summary>
    /// Published record for one membership pair; each instance carries a single group name and a
    /// single member name, so a group with several members yields several records.
    /// </summary>
    [OpalisData("Group")]
    public class group
    {
        string groupName = string.Empty;
        string userName = string.Empty;
        /// <summary>
        /// Construction is internal to this assembly, so callers outside cannot create records;
        /// values are fixed once set, as no property has a setter.
        /// </summary>
        internal group(string groupName, string userName)
        {
            this.groupName = groupName;
            this.userName = userName;
        }
        [OpalisFilterAttribute()]
        [OpalisOutputAttribute()]
        public string GroupName
        {
            get
            {
                return groupName;
            }
        }
        /// <summary>
        /// Output only, not a filter: downstream steps can read the member name but cannot filter
        /// records by it.
        /// </summary>
        [OpalisOutputAttribute()]
        public string UserName
        {
            get
            {
                return userName;
            }
        }
    }

    [OpalisData("AD Object Data")]
    public class ADObjectData
    {
        string distinguishedName = string.Empty;
        string ou = string.Empty;
        string objectGUID = string.Empty;
        string name = string.Empty;
        string domain = string.Empty;

        /// <summary>
        /// Arguments are stored in the order given, with no checks; a null argument is kept as
        /// null, overriding the empty-string default.
        /// </summary>
        internal ADObjectData(string distinguishedName, string ou, string ObjectGUID, string Name, string Domain)
        {
            this.distinguishedName = distinguishedName;
            this.ou = ou;
            this.objectGUID = ObjectGUID;
            this.name = Name;
            this.domain = Domain;
        }

        [OpalisFilterAttribute()]
        [OpalisOutputAttribute()]
        public string DistinguishedName
        {
            get
            {
                return distinguishedName;
            }
        }
        [OpalisFilterAttribute()]
        [OpalisOutputAttribute()]
        public string OU
        {
            get
            {
                return ou;
            }
        }
        [OpalisFilterAttribute()]
        [OpalisOutputAttribute()]
        public string ObjectGUID
        {
            get
            {
                return objectGUID;
            }
        }
        [OpalisFilterAttribute()]
        [OpalisOutputAttribute()]
        public string Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Attribute order differs from the other properties but both attributes still apply, so
        /// Domain is filterable and published like the rest.
        /// </summary>
        [OpalisOutputAttribute()]
        [OpalisFilterAttribute()]
        public string Domain
        {
            get
            {
                return domain;
            }
        }
    }

    /// <summary>
    /// One record per object found inside an organizational unit, identified only by its
    /// distinguished name.
    /// </summary>
    [OpalisData("OUChildObject")]
    public class OUChildObject
    {
        string objectDn = string.Empty;

        internal OUChildObject(string objectDn)
        {
            this.objectDn = objectDn;
        }

        [OpalisFilterAttribute()]
        [OpalisOutputAttribute()]
        public string ObjectDn
        {
            get
            {
                return objectDn;
            }
        }
    }
}
