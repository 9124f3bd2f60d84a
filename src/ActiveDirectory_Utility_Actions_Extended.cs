/*
 * Three activities each read a directory path from the request inputs, open it as a DirectoryEntry
 * and publish records built from it. Get Group Members emits one group record per member value.
 * Get AD Object Data emits a single ADObjectData whose fields are mostly parsed from the path
 * text, with only the GUID read from the directory. Get OU Child Objects emits one OUChildObject
 * per direct child. The record classes are read-only and are set only through their internal
 * constructors.
 */
using Opalis.QuickIntegrationKit;
using System;
using System.Linq;
using System.DirectoryServices;

namespace Active_Directory
{
    /// <summary>
    /// One record pairs the group's cn with one member value, so a group with N members yields N
    /// records.
    /// </summary>
    [OpalisData("Group")]
    public class group
    {
        string groupName = string.Empty;
        string userName = string.Empty;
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
        [OpalisOutputAttribute()]
        public string UserName
        {
            get
            {
                return userName;
            }
        }
    }

    /// <summary>
    /// DistinguishedName, OU, Name and Domain are derived from the path string, not read from the
    /// directory.
    /// </summary>
    [OpalisData("AD Object Data")]
    public class ADObjectData
    {
        string distinguishedName = string.Empty;
        string ou = string.Empty;
        string objectGUID = string.Empty;
        string name = string.Empty;
        string domain = string.Empty;

        internal ADObjectData(string distinguishedName, string ou, string objectGUID, string name, string domain)
        {
            this.distinguishedName = distinguishedName;
            this.ou = ou;
            this.objectGUID = objectGUID;
            this.name = name;
            this.domain = domain;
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

    [OpalisObject("Get Group Members")]
    public class GetGroupMembers : IOpalisObject
    {
        public void Execute(IOpalisRequest request, IOpalisResponse response)
        {
            DirectoryEntry entry = new DirectoryEntry(request.Inputs["Group Path"]);
            // This assumes the group has at least one cn value, because indexing an empty value
            // collection throws.
            string groupName = entry.Properties["cn"][0].ToString();
            // Member values are published as stored in the directory, normally DNs. A group with
            // no member values publishes nothing.
            response.PublishRange(entry.Properties["member"].Cast<object>().Select(member => new group(groupName, member.ToString())));
        }
    }

    [OpalisObject("Get AD Object Data")]
    public class GetADObjectData : IOpalisObject
    {
        public void Execute(IOpalisRequest request, IOpalisResponse response)
        {
            string path = request.Inputs["Object Path"];
            string dn = path.Substring(path.LastIndexOf('/') + 1);
            string[] rdns = dn.Split(',').Select(rdn => rdn.Trim()).ToArray();
            object guid = new DirectoryEntry(path).Properties["objectGUID"].Value;
            // From that DN, OU is the text after the first comma ("OU=Staff,DC=corp,DC=example"),
            // Name is "Bob" and Domain is "corp.example". A byte-array GUID is formatted as a
            // Guid. Any other value goes through Convert.ToString, which gives an empty string for
            // null.
            response.PublishRange(new[] { new ADObjectData(dn, dn.Substring(dn.IndexOf(',') + 1),
                guid is byte[] ? new Guid((byte[])guid).ToString() : Convert.ToString(guid),
                rdns[0].Substring(rdns[0].IndexOf('=') + 1),
                string.Join(".", rdns.Where(rdn => rdn.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(rdn => rdn.Substring(3)))) });
        }
    }

    [OpalisObject("Get OU Child Objects")]
    public class GetOUChildObjects : IOpalisObject
    {
        public void Execute(IOpalisRequest request, IOpalisResponse response)
        {
            DirectoryEntry entry = new DirectoryEntry(request.Inputs["OU Path"]);
            // Only direct children are listed. Each child's path is cut after its last slash, as
            // in GetADObjectData.
            response.PublishRange(entry.Children.Cast<DirectoryEntry>().Select(child => new OUChildObject(child.Path.Substring(child.Path.LastIndexOf('/') + 1))));
        }
    }
}
