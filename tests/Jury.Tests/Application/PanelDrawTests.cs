using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class PanelDrawTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// Draws a panel of four from a new pool of ten jurors of whom the first eight are checked
        /// in; gives the pool juror numbers drawn.
        /// </summary>
        private int[] Draw(string seeds)
        {
            long poolId, panelId;
            using (var context = _db.Context())
            {
                var pool = new Pool { Description = "Monday", StartDate = DateTime.Today, EndDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                for (int i = 1; i <= 10; i++)
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = "Juror" + i;
                    juror.LastName = "Test";
                    juror.Active = true;
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    context.Save();
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    poolJuror.JurorNumber = i;
                    poolJuror.CheckedIn = i <= 8;
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                }
                var panel = new Panel { PoolId = pool.Id, Description = "Trial", Size = 4, Seeds = seeds, StartDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Panels.Add(panel);
                context.Save();
                poolId = pool.Id;
                panelId = panel.Id;
            }

            var panels = _db.Resolve<IPanelService>();
            panels.Init(1);
            var management = _db.Resolve<IPanelManagementService>();
            management.Init(1);
            management.DrawJurors(panels.ById(panelId));

            using (var context = _db.Context())
            {
                var drawn = context.PanelJurors.Where(t => t.PanelId == panelId).Select(t => t.JurorId).ToList();
                Assert.Equal(4, drawn.Count);
                return context.PoolJurors.Where(t => t.PoolId == poolId && drawn.Contains(t.JurorId)).Select(t => t.JurorNumber.Value).OrderBy(t => t).ToArray();
            }
        }

        [Fact]
        public void DrawJurors_SeatsDistinctCheckedInJurors_TheSameForTheSameSeeds()
        {
            int[] first = Draw("11,22,33,44");

            Assert.Equal(4, first.Distinct().Count());
            Assert.All(first, number => Assert.InRange(number, 1, 8));
            Assert.Equal(first, Draw("11,22,33,44"));
        }
    }
}
