// Stand-in for the Flickr web service and its sign-in: the accounts, kept in <folder>/users.txt (token, nsid, user name).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FlickrService
{
    internal class UserStore
    {
        private string file;
        private List<UserRecord> users = new List<UserRecord>();

        public UserStore(string folder)
        {
            this.file = Path.Combine(folder, "users.txt");
            if (File.Exists(this.file))
            {
                foreach (string line in File.ReadAllLines(this.file, Encoding.UTF8))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 3)
                    {
                        this.users.Add(new UserRecord { Token = parts[0], NSID = parts[1], UserName = parts[2] });
                    }
                }
            }
        }

        /// <summary>
        /// Signs a user in by name: the account of that name, made on its first sign-in.
        /// </summary>
        public UserRecord SignIn(string userName)
        {
            foreach (UserRecord user in this.users)
            {
                if (user.UserName == userName)
                {
                    return user;
                }
            }
            UserRecord created = new UserRecord();
            created.Token = Guid.NewGuid().ToString("N");
            created.NSID = (10000000 + this.users.Count + 1) + "@N00";
            created.UserName = userName;
            this.users.Add(created);
            File.AppendAllText(this.file, created.Token + "\t" + created.NSID + "\t" + created.UserName + "\n", Encoding.UTF8);
            return created;
        }

        /// <summary>
        /// The account of a token, or null.
        /// </summary>
        public UserRecord FindByToken(string token)
        {
            foreach (UserRecord user in this.users)
            {
                if (token != null && user.Token == token)
                {
                    return user;
                }
            }
            return null;
        }
    }
}
