// Stand-in for the System.DirectoryServices.AccountManagement assembly, which Mono lacks. Only
// what DashboardApp's admin check calls, over this machine's local accounts: the current user,
// and the groups of /etc/group with the primary groups of /etc/passwd.
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine,
        Domain,
        ApplicationDirectory
    }

    public class PrincipalContext
    {
        public PrincipalContext(ContextType contextType, string name)
        {
            if (contextType != ContextType.Machine)
            {
                throw new NotSupportedException("Only the local machine's accounts are known here.");
            }
        }
    }

    public class UserPrincipal
    {
        private string name;

        public static UserPrincipal Current
        {
            get { return new UserPrincipal { name = Environment.UserName }; }
        }

        /// <summary>
        /// A member is listed in the group's line of /etc/group, or has it as primary group.
        /// </summary>
        public bool IsMemberOf(GroupPrincipal group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            string[] user = File.ReadAllLines("/etc/passwd").Select(line => line.Split(':'))
                    .FirstOrDefault(fields => fields[0] == name);
            return group.Members.Contains(name) || (user != null && user[3] == group.Gid);
        }
    }

    public class GroupPrincipal
    {
        internal string Gid;
        internal string[] Members;

        /// <summary>
        /// A group that does not exist gives null.
        /// </summary>
        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            string[] group = File.ReadAllLines("/etc/group").Select(line => line.Split(':'))
                    .FirstOrDefault(fields => fields[0] == identityValue);
            if (group == null)
            {
                return null;
            }
            return new GroupPrincipal { Gid = group[2], Members = group[3].Split(',') };
        }
    }
}
