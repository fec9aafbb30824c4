/*
 * Seeds a juror placed in a pool, imports a two-question questionnaire through the management
 * service, answers both questions for that pool juror, and reads the answers back by pool.
 * Responses are stored per questionnaire item id and pool juror id, and come back grouped under
 * the pool juror. A fresh context then checks the stored pool juror. It was never marked returned
 * by the test itself, so saving the responses has to set its QuestionnaireReturned flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class QuestionnaireTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void Questionnaire_ImportedAnsweredAndReadBackForThePool()
        {
            long poolId, poolJurorId;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = "Cy";
                juror.LastName = "Fox";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                var pool = new Pool { Description = "Tuesday", StartDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                // The pool must be saved first so pool.Id is set before the pool juror takes it.
                context.Save();
                var poolJuror = PoolJuror.CreateNew(juror);
                poolJuror.PoolId = pool.Id;
                poolJuror.CreateDate = DateTime.Now;
                context.PoolJurors.Add(poolJuror);
                context.Save();
                poolId = pool.Id;
                poolJurorId = poolJuror.Id;
            }
            var service = _db.Resolve<IQuestionnaireManagementService>();
            service.Init(2);
            service.ImportQuestionnaire(new QuestionnaireDTO
            {
                Name = "Civil",
                QuestionnaireItems = new List<QuestionnaireItemDTO>
                {
                    new QuestionnaireItemDTO { Question = "Occupation?", DataType = "Text", Order = 1 },
                    new QuestionnaireItemDTO { Question = "Served before?", DataType = "YesNo", Order = 2 },
                },
            });

            // Single also checks that the import made exactly one questionnaire.
            var questionnaire = service.GetQuestionnaires().Single();
            var items = service.GetQuestionnaireItems(questionnaire.Id);
            // Sorted by Order because the order items come back in is not pinned.
            Assert.Equal(new[] { "Occupation?", "Served before?" }, items.OrderBy(t => t.Order).Select(t => t.Question).ToArray());
            // One response per item, keyed by the item's Id: the text question gets "Teacher", the
            // yes/no one "No".
            service.SaveQuestionnaireResponses(items.Select(t => new QuestionnaireResponse { QuestionnaireItemId = t.Id, PoolJurorId = poolJurorId, Response = t.Question == "Occupation?" ? "Teacher" : "No" }).ToList());

            // Single checks that the one pool juror comes back once, with both answers grouped
            // under it.
            var answered = service.GetQuestionnaireResponses(null, null, null, (int)poolId, true).Single();
            Assert.Equal(poolJurorId, answered.PoolJuror.Id);
            // Sorted so the check does not depend on the order of the responses.
            Assert.Equal(new[] { "No", "Teacher" }, answered.Responses.Select(t => t.Response).OrderBy(t => t).ToArray());
            using (var context = _db.Context())
            {
                Assert.True(context.PoolJurors.Single().QuestionnaireReturned);
            }
        }
    }
}
