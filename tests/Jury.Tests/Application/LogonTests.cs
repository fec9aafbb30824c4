/*
 * Tests the logon service's Logon call against users saved straight to the database. AddUser
 * stores whatever string it is given as PasswordHash. Logon resolves and initialises a new service
 * for each attempt and passes the database's key as the connection key. The results are checked
 * both on the returned connection and on the WorkStations table.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class LogonTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        private void AddUser(string userName, string password, bool active, long? agentId = null)
        {
            using (var context = _db.Context())
            {
                // FullName is the user name followed by " Clerk"; the first test expects this text
                // back as the connection's UserName.
                context.Users.Add(new User { UserName = userName, PasswordHash = password, FullName = userName + " Clerk", Active = active, AgentId = agentId, CreateDate = DateTime.Now });
                context.Save();
            }
        }

        private JuryConnection Logon(string userName, string password)
        {
            var logon = _db.Resolve<ILogonService>();
            logon.Init(0, "");
            // The connection key is the test database's Key, so the logon works against this
            // database.
            return logon.Logon(new JuryConnection { ConnectionKey = _db.Key, UserName = userName, Password = password });
        }

        [Fact]
        public void Logon_RightPasswordSignsInAndRecordsTheWorkstation()
        {
            AddUser("Clerk", "secret", true);

            // The stored name is "Clerk" and the typed name is "clerk", so the name match must
            // ignore case.
            var connection = Logon("clerk", "secret");

            Assert.True(connection.LoginAttempResult);
            Assert.Equal("Clerk Clerk", connection.UserName);
            using (var context = _db.Context())
            {
                Assert.Equal(context.Users.Single().Id, connection.UserID);
                var workstation = context.WorkStations.Single();
                Assert.True(workstation.LoggedOn);
                // The workstation records the stored spelling of the user name, not the typed one.
                Assert.Equal("Clerk", workstation.ApplicationLoginUser);
            }
        }

        /// <summary>A mobile user (one with an agent) is stored with a salted hash, "iterations:salt:hash".</summary>
        [Fact]
        public void Logon_MobileUserIsCheckedAgainstTheSaltedHash()
        {
            // A fixed seed gives the same salt on every run.
            var salt = new byte[24];
            new Random(7).NextBytes(salt);
            // This is PBKDF2 with 1000 iterations and a 24-byte result. The stored string joins
            // the iteration count, the Base64 salt and the Base64 hash with colons.
            var hash = new Rfc2898DeriveBytes("s3cret!", salt, 1000).GetBytes(24);
            AddUser("Agent", "1000:" + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(hash), true, 3);

            // Only the case of the first letter differs, and the logon is refused: the password
            // check is case-sensitive, unlike the user name.
            Assert.False(Logon("agent", "S3cret!").LoginAttempResult);
            Assert.True(Logon("agent", "s3cret!").LoginAttempResult);
        }

        /// <summary>
        /// The first case is an unknown name; the second is the right name and password on an
        /// account that is not active.
        /// </summary>
        [Theory]
        [InlineData("nobody", "secret", true)]
        [InlineData("clerk", "secret", false)]
        public void Logon_UnknownUserOrInactiveAccountIsRefused(string userName, string password, bool active)
        {
            AddUser("Clerk", "secret", active);

            Assert.False(Logon(userName, password).LoginAttempResult);
            using (var context = _db.Context())
            {
                // A refused logon writes no workstation row.
                Assert.Empty(context.WorkStations);
            }
        }
    }
}
