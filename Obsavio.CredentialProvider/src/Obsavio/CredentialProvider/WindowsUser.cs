using Obsavio.Data;

namespace Obsavio.CredentialProvider
{
    /// <summary>
    /// A Windows account from usernames.list ("DOMAIN\user"), and the password to log it on with.
    /// </summary>
    internal class WindowsUser
    {
        private readonly WindowsUserName name;

        private WindowsUser(WindowsUserName name)
        {
            this.name = name;
            Password = "";
        }

        public string Domain => name.DomainName;

        public string UserName => name.ShortName;

        /// <summary>"DOMAIN\user", as the service names the user in its in-range data.</summary>
        public string FullyQualifiedName => Domain + "\\" + UserName;

        /// <summary>The service's password while the key is in range, else empty.</summary>
        public string Password { get; set; }

        /// <summary>
        /// Parses one line of usernames.list: a domain and a user name joined by one backslash,
        /// neither empty. Anything else gives false.
        /// </summary>
        public static bool TryMakeWindowsUser(string line, out WindowsUser user)
        {
            user = null;
            var parts = line?.Trim().Split('\\');
            if (parts == null || parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0)
            {
                return false;
            }

            user = new WindowsUser(new WindowsUserName(parts[0] + "\\" + parts[1]));
            return true;
        }
    }
}
