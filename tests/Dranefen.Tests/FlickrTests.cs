using System.Collections.Generic;
using Dranefen.Flickr;
using Xunit;

namespace Dranefen.Tests
{
    public class FlickrTests
    {
        [Fact]
        public void AccountsListRaisesItsEventsAndNamesUnknownTokensNotConnected()
        {
            FlickrUsersList users = new FlickrUsersList();
            List<string> seen = new List<string>();
            users.UserAdded += (s, e) => seen.Add("added " + e.UserDetails.UserName + " at " + e.UserIndex);
            users.UserRemoved += (s, e) => seen.Add("removed " + e.UserDetails.ID);
            users.ListCleared += (s, e) => seen.Add("cleared");

            users.Add("t1", "ann", "u1");
            users.Add("t2", "bob", "u2");
            Assert.Equal("bob", users.GetUserName("t2"));
            Assert.Equal(Strings.NotConnected, users.GetUserName("unknown"));
            Assert.True(users.Remove("u1"));
            Assert.False(users.Remove("u1"));
            users.Clear();

            Assert.Equal(new[] { "added ann at 0", "added bob at 1", "removed u1", "cleared" }, seen);
            Assert.Empty(users);
        }
    }
}
