/*
 * Tests for the desktop client's services. Each test writes its rows straight through a context
 * from AppDatabase and saves them. It then resolves the service from the container, calls Init,
 * and checks what the service answers or what it wrote back to the database. Every test works on
 * its own AppDatabase, made with the class instance and disposed after the test.
 */
using System;
using System.Linq;
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Password;
using Xunit;

namespace Jury.Tests.Application
{
    /// <summary>
    /// The desktop client's logon, rights, juror search and check import, through the services the
    /// program's container serves.
    /// </summary>
    [Collection("ServiceLocator")]
    public class DesktopAdminTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets a new
        /// database, which Dispose releases.
        /// </summary>
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void DesktopRights_AreCheckedEachUnderItsOwnName()
        {
            long clerk;
            using (var context = _db.Context())
            {
                var user = new User { UserName = "clerk", Active = true, CreateDate = DateTime.Now };
                context.Users.Add(user);
                var issueCash = new Right { RightName = "IssueCash", CreateDate = DateTime.Now };
                var roles = new Right { RightName = "ADMINISTRATION_ROLES", CreateDate = DateTime.Now };
                context.Rights.Add(issueCash);
                context.Rights.Add(roles);
                // This right is stored but granted to no role. Its name begins with "IssueCash",
                // so the false result below shows that rights are matched by the whole name, not
                // by prefix.
                context.Rights.Add(new Right { RightName = "IssueCashPayment", CreateDate = DateTime.Now });
                // The user and the rights are saved first, so their Id values exist before the
                // role rows below refer to them.
                context.Save();
                var role = new Role { RoleName = "Cashier", Active = true, CreateDate = DateTime.Now };
                role.RoleUsers.Add(new RoleUser { UserId = user.Id, CreateDate = DateTime.Now });
                role.RoleRights.Add(new RoleRight { RightId = issueCash.Id, CreateDate = DateTime.Now });
                role.RoleRights.Add(new RoleRight { RightId = roles.Id, CreateDate = DateTime.Now });
                context.Roles.Add(role);
                context.Save();
                // The id is copied out before the context is disposed, because the service below
                // works on its own context.
                clerk = user.Id;
            }

            var permissions = _db.Resolve<IPermissionService>();
            // Init takes the clerk's id. The one-argument checks below are expected to answer for
            // that user, and the two-argument check is given the id again.
            permissions.Init(clerk);
            Assert.True(permissions.DoesHavePermission(RightConstants.IssueCash));
            // The override window checks the name the screen hands it.
            Assert.True(permissions.DoesHavePermission(RightConstants.IssueCash.ToString(), clerk));
            Assert.False(permissions.DoesHavePermission(RightConstants.IssueCashPayment));
            // Two spellings of one name are one right.
            Assert.True(permissions.DoesHavePermission(RightConstants.Administration_Roles));
            // No right of this name exists in any row, so it must be refused.
            Assert.False(permissions.DoesHavePermission(RightConstants.ViewOther));
        }

        /// <summary>
        /// A jury user's password is kept as written, a mobile user's (with an AgentId) salted and
        /// hashed; either way the logon takes the new password and no longer the old one.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData(7L)]
        public void ChangePassword_TheNewPasswordLogsOn(long? agentId)
        {
            using (var context = _db.Context())
            {
                // A jury user (null agent) keeps "old" as written. A mobile user keeps
                // PasswordHash.CreateHash("old"), so the same logon call has to handle both stored
                // forms.
                context.Users.Add(new User { UserName = "clerk", AgentId = agentId, PasswordHash = agentId == null ? "old" : PasswordHash.CreateHash("old"), Active = true, CreateDate = DateTime.Now });
                context.Save();
            }
            var users = _db.Resolve<IUserService>();
            users.Init(0);
            var logon = _db.Resolve<ILogonService>();
            logon.Init(0, "");

            User clerk;
            // The attempt is disposable, so it is disposed once its User has been taken.
            using (GetUserAttempt attempt = logon.GetUserByLoginAndPassword("clerk", "old"))
            {
                Assert.True(attempt.Success);
                clerk = attempt.User;
            }
            // The new password has spaces around it, yet "new" logs on below, so the stored
            // password must not keep those spaces.
            clerk.ChangePassword(" new ");
            users.ModifyAndUpdateDBCopy(clerk);

            // The user name is typed as "Clerk" against the stored "clerk", so the lookup is
            // expected to ignore case.
            Assert.True(logon.GetUserByLoginAndPassword("Clerk", "new").Success);
            var old = logon.GetUserByLoginAndPassword("clerk", "old");
            Assert.False(old.Success);
            // A wrong password yields this exact FailureReason text, not only a false Success.
            Assert.Equal("Invalid UserName / Password", old.FailureReason);
        }

        /// <summary>
        /// The search screens hand over the typed text and how to read it; a scan hands over the
        /// pool juror id.
        /// </summary>
        [Fact]
        public void JurorSearch_ReadsTheTextAsTheSearchTypeSays()
        {
            long smith, scanned;
            using (var context = _db.Context())
            {
                // "Smith" is the start of "Smithers", so a last-name search for "Smith" is
                // expected to return both rows. Jones carries the driver's licence value that the
                // DLNumber search looks for.
                var jurors = new[] { new[] { "John", "Smith", "S100" }, new[] { "Ann", "Smithers", "S200" }, new[] { "Bob", "Jones", "UNCLAIMEDFUNDS" } }
                    .Select(t => new Juror { FirstName = t[0], LastName = t[1], DLNumber = t[2], CreateDate = DateTime.Now }).ToList();
                jurors.ForEach(t => context.Jurors.Add(t));
                context.Save();
                // Only Jones gets a pool juror. The scanned value is therefore that pool juror's
                // id, not a juror id.
                var poolJuror = new PoolJuror { JurorId = jurors[2].Id, CreateDate = DateTime.Now };
                context.PoolJurors.Add(poolJuror);
                context.Save();
                smith = jurors[0].Id;
                scanned = poolJuror.Id;
            }
            var search = _db.Resolve<IJurorManagementService>();
            search.Init(0, "");
            Func<JurorSearchFilter, string> found = filter =>
            {
                // Every filter passed to the helper is set to load the juror shallowly before the
                // search runs.
                filter.ShallowLoadJuror = true;
                // The last names are sorted and joined, so the expected strings do not depend on
                // the order the service returns rows in.
                return string.Join(",", search.GetJurorsBySearchFilter(filter).Select(t => t.LastName).OrderBy(t => t));
            };

            Assert.Equal("Smith,Smithers", found(new JurorSearchFilter { SearchText = "Smith", SearchType = JurorSearchType.LastName }));
            Assert.Equal("Smithers", found(new JurorSearchFilter { SearchText = "Ann", SearchType = JurorSearchType.FirstName }));
            Assert.Equal("Jones", found(new JurorSearchFilter { SearchText = "UNCLAIMEDFUNDS", SearchType = JurorSearchType.DLNumber }));
            // With IDSearchOnly the text is read as a juror id, so only Smith's row matches.
            Assert.Equal("Smith", found(new JurorSearchFilter { SearchText = smith.ToString(), IDSearchOnly = true }));
            // The bar-code text is the pool juror id saved above, and it leads back to Jones.
            Assert.Equal("Jones", found(new JurorSearchFilter { BarCodeText = scanned.ToString() }));
        }

        /// <summary>
        /// The printed-check file's lines as the payments screen reads them: the title line is
        /// skipped, a known voucher gets its check number, an unknown one is reported by its line.
        /// </summary>
        [Fact]
        public void ImportChecks_NumbersTheVouchersOfTheFile()
        {
            long batchId;
            using (var context = _db.Context())
            {
                var batch = new PaymentBatch { CreateDate = DateTime.Now };
                context.PaymentBatches.Add(batch);
                context.Save();
                context.PaymentChecks.Add(new PaymentCheck { PaymentBatchId = batch.Id, VoucherNumber = 501, CreateDate = DateTime.Now });
                context.Save();
                batchId = batch.Id;
            }
            // The lines are a title line, a known voucher without quotes, and an unknown voucher
            // with every field in quotes.
            var lines = new[] { "Voucher,Check Number", "501,AB001234", "\"999\",\"AB001235\"" };

            // Each line is parsed on its own. The title line is dropped by IsHeaderRow before the
            // service sees the list.
            var checks = lines.Select(t => new ImportCheck(t)).Where(t => !t.IsHeaderRow).ToList();
            var payments = _db.Resolve<IPaymentService>();
            payments.Init(0);
            // ImportChecks hands the list back, with NotFound set on the rows whose voucher has no
            // check.
            checks = payments.ImportChecks(checks);

            // An unmatched row keeps its raw text, quotes included, so the screen can show the
            // line as it was read.
            Assert.Equal(new[] { "\"999\",\"AB001235\"" }, checks.Where(t => t.NotFound).Select(t => t.ImportedValues));
            Assert.Equal(batchId, checks.Single(t => !t.NotFound).PaymentBatchIDValue);
            using (var context = _db.Context())
            {
                var check = context.PaymentChecks.Single();
                // "AB001234" is split into the letter prefix "AB" and the number 1234; the leading
                // zeros go, since CheckNumber is compared with an int.
                Assert.Equal("AB", check.CheckPreFix);
                Assert.Equal(1234, check.CheckNumber);
            }
        }

        /// <summary>
        /// A fee exported to a file and imported from it is stored with the amounts it had.
        /// </summary>
        [Fact]
        public void ImportFee_StoresTheFeeAsExported()
        {
            // This fee is never saved. It reaches the database only through the XML export and
            // import below.
            var fee = new Fee { Code = "NEWCASE", Description = "Filing", Active = true, NewCaseAmount = 25m, CreateDate = DateTime.Now };
            var fees = _db.Resolve<IFeeCalculationService>();
            fees.Init(0);

            fees.ImportFee(FeeDTO.LoadXML(FeeDTO.GetDTOFromDomainEntity(fee).ToXML()), false);

            // The imported fee is the only fee row, so Single finds it.
            using (var context = _db.Context())
                Assert.Equal(25m, context.Fees.Single().NewCaseAmount);
        }
    }
}
