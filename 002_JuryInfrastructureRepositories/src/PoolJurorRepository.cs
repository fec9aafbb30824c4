/*
 * Repository for PoolJuror rows and their QuestionnaireResponses children, staging inserts,
 * updates, deletes and audit records in a shared IDBContext that the caller saves through
 * UnitofWork. Reads include the responses and clear Dirty on the juror and its children alike.
 * Modify applies one dirty rule to the juror and then to each response. Responses on both sides
 * are updated, stored ones missing from the edited juror are removed, and ones with no stored
 * match are added through the tracked juror. Init must set the user id before writes.
 */
namespace Jury.Infrastructure.Repositories {
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Infrastructure;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Transactions;
	using Jury.Domain.Entities;
	using Jury.Domain.Repositories;
	using Jury.Domain.UnitofWork;
	using Jury.Infrastructure.CrossCutting.Utilities;
	using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
	using Jury.Infrastructure.DBContext;

	public class PoolJurorRepository : IPoolJurorRepository {
		private IDBContext _dbContext;
		private long _loggedinUserId;

		public PoolJurorRepository(IDBContext dbContext) {
			_dbContext = dbContext; 
		}

		public IUnitofWork UnitofWork {
			get {
				return _dbContext;
			}
		}

		public void Init(long loggedinUserId) {
			_loggedinUserId = loggedinUserId; 
		}

		public DateTime GetCurrentDateTime() {
			return _dbContext.GetCurrentDateTime(); 
		}

		public List<PoolJuror> GetAll() {
			// Include loads the responses in the same query, so the loop below can clear their
			// Dirty flags without extra lookups.
			var results = _dbContext.PoolJurors.Include("QuestionnaireResponses").ToList();
			foreach (var item in results) {
				item.Dirty = false;
				foreach (var child in item.QuestionnaireResponses) {
					child.Dirty = false;
				}
			}

			return results;
		}

		/// <summary>
		/// Picks the tracked juror in one of three ways. With no DBSynch, it is loaded by id with
		/// its responses. With a snapshot the context doesn't track yet, the snapshot is attached.
		/// If the id is already tracked, the tracked instance is taken.
		/// </summary>
		public void Modify(PoolJuror entity) {
			var currentDateTime = _dbContext.GetCurrentDateTime();
			var poolJurorInDb = entity.DBSynch;
			// Yes I know that is not necessary, but I just want to support all use cases
			// of updating as soon as possible
			if (poolJurorInDb == null) {
				poolJurorInDb = _dbContext.PoolJurors.Include("QuestionnaireResponses").First(t => t.Id == entity.Id);
			} else if (!_dbContext.PoolJurors.Local.Any(e => e.Id == entity.Id)) {
				_dbContext.PoolJurors.Attach(poolJurorInDb);
			} else {
				poolJurorInDb = _dbContext.PoolJurors.Include("QuestionnaireResponses").First(t => t.Id == entity.Id);
			}

			// ReallyDirty overrides Dirty when set; when it is null, Dirty decides.
			if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)) {
				entity.ModifyByUserId = _loggedinUserId;
				entity.ModifyDate = _dbContext.GetCurrentDateTime();
				if (entity.CreateDate == DateTime.MinValue) {
					entity.CreateDate = entity.ModifyDate.Value;
				}

				if (entity.CreateByUserId == 0) {
					entity.CreateByUserId = entity.ModifyByUserId.Value;
				}

				entity.Dirty = false;
				if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name)) {
					var audit = new Audit {
						TableId = entity.Id,
						TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
						Action = "Modified",
						CreateByUserId = _loggedinUserId,
						CreateDate = currentDateTime,
						ModifyByUserId = _loggedinUserId,
						ModifyDate = currentDateTime
					};

					audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
					// DBSynch is preferred as the old value because, when the juror is already
					// tracked, poolJurorInDb is the edited instance and already holds the new
					// values; this must also happen before SetValues.
					audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? poolJurorInDb, ObjectContext.GetObjectType(poolJurorInDb.GetType()).Name, TypeAccessor.Create(poolJurorInDb.GetType()));

					_dbContext.Audits.Add(audit);
				}

				// this is dirty work, as we have to know how to update a child related to a parent entity.
				_dbContext.Entry(poolJurorInDb).CurrentValues.SetValues(entity);
			}
			// Response sync runs even when the juror itself failed the dirty check.
			if (!entity.SkipSaveQuestionnaireResponses) {
				// A separate list, so the loops below iterate a fixed set while the context
				// removes or adds responses.
				var questionnaireResponsesInDb = poolJurorInDb.QuestionnaireResponses.ToList();
				// A juror already tracked is the edited instance itself, so the responses it no longer
				// holds are found through its snapshot.
				if (poolJurorInDb == entity && entity.DBSynch != null)
					foreach (var stored in entity.DBSynch.QuestionnaireResponses.Where(r => !questionnaireResponsesInDb.Any(i => i.Id == r.Id)).ToList())
						questionnaireResponsesInDb.Add(_dbContext.QuestionnaireResponses.Find(stored.Id));
				foreach (var QuestionnaireResponseInDB in questionnaireResponsesInDb) {
					// SingleOrDefault throws if the edited juror holds two responses with this id;
					// null means the response was dropped.
					var QuestionnaireResponse = entity.QuestionnaireResponses.SingleOrDefault(i => i.Id == QuestionnaireResponseInDB.Id);
					if (QuestionnaireResponse != null) {
						// Same rule as for the juror: it skips when ReallyDirty is null and Dirty
						// is false, or when ReallyDirty is false. For example, ReallyDirty null
						// with Dirty true, or ReallyDirty true, goes on to update.
						if (QuestionnaireResponse.ReallyDirty.HasValue || !QuestionnaireResponse.Dirty) {
							if (!QuestionnaireResponse.ReallyDirty.HasValue) {
								continue;
							}
							if (!QuestionnaireResponse.ReallyDirty.Value) {
								continue;
							}
						}
						QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
						QuestionnaireResponse.ModifyDate = currentDateTime;
						// Backfills unset create fields from the modify values.
						if (QuestionnaireResponse.CreateDate == DateTime.MinValue) {
							QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
						}

						if (QuestionnaireResponse.CreateByUserId == 0) {
							QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
						}

						QuestionnaireResponse.Dirty = false;
						if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name)) {
							var audit = new Audit {
								TableId = QuestionnaireResponse.Id,
								TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
								Action = "Modified",
								CreateByUserId = _loggedinUserId,
								CreateDate = currentDateTime,
								ModifyByUserId = _loggedinUserId,
								ModifyDate = currentDateTime
							};
							audit.NewValue = FastSerialize.SerializeObject(QuestionnaireResponse, ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name, TypeAccessor.Create(QuestionnaireResponse.GetType()));
							// The old value comes from the matching snapshot response when DBSynch
							// has one, otherwise from the stored instance, and it is taken before
							// SetValues overwrites that instance.
							audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch?.QuestionnaireResponses.FirstOrDefault(r => r.Id == QuestionnaireResponseInDB.Id) ?? QuestionnaireResponseInDB, ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireResponseInDB.GetType()));

							_dbContext.Audits.Add(audit);
						}
						// this is dirty work, as we have to know how to update a child related to a parent entity.
						_dbContext.Entry(QuestionnaireResponseInDB).CurrentValues.SetValues(QuestionnaireResponse);
					} else {
						// A stored response absent from the edited juror is deleted and audited
						// with its stored values, unless PreventChildDeletes keeps it.
						if (!entity.PreventChildDeletes) {
							_dbContext.QuestionnaireResponses.Remove(QuestionnaireResponseInDB);
							if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name)) {
								var audit = new Audit {
									TableId = QuestionnaireResponseInDB.Id,
									TableName = ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name,
									Action = "Deleted"
								};

								audit.CreateByUserId = _loggedinUserId;
								audit.CreateDate = currentDateTime;
								audit.ModifyByUserId = _loggedinUserId;
								audit.ModifyDate = currentDateTime;

								audit.OldValue = FastSerialize.SerializeObject(QuestionnaireResponseInDB, ObjectContext.GetObjectType(QuestionnaireResponseInDB.GetType()).Name, TypeAccessor.Create(QuestionnaireResponseInDB.GetType()));

								_dbContext.Audits.Add(audit);
							}
						}
					}
				}

				// this is the new entites on the children which should be added
				foreach (var QuestionnaireResponse in entity.QuestionnaireResponses) {
					// Only responses whose id has no stored match count as new. When poolJurorInDb
					// is the edited instance, its list already holds every current response, so
					// the first loop handles them and none are added here.
					if (!questionnaireResponsesInDb.Any(i => i.Id == QuestionnaireResponse.Id)) {
						QuestionnaireResponse.ModifyByUserId = _loggedinUserId;
						QuestionnaireResponse.ModifyDate = currentDateTime;
						// New responses always get their create fields overwritten with this
						// call's time and user, unlike updates, which only backfill.
						QuestionnaireResponse.CreateDate = QuestionnaireResponse.ModifyDate.Value;
						QuestionnaireResponse.CreateByUserId = QuestionnaireResponse.ModifyByUserId.Value;
						QuestionnaireResponse.Dirty = false;

						if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name)) {
							var audit = new Audit {
								NeedToSave = QuestionnaireResponse,
								TableId = QuestionnaireResponse.Id,
								TableName = ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name,
								Action = "Added"
							};

							audit.CreateByUserId = _loggedinUserId;
							audit.CreateDate = currentDateTime;
							audit.ModifyByUserId = _loggedinUserId;
							audit.ModifyDate = currentDateTime;

							audit.NewValue = FastSerialize.SerializeObject(QuestionnaireResponse, ObjectContext.GetObjectType(QuestionnaireResponse.GetType()).Name, TypeAccessor.Create(QuestionnaireResponse.GetType()));

							_dbContext.NeedToSaveAudits.Add(audit);
						}
						// Adding to the tracked juror's collection lets the context pick up the
						// response as a new related row on save.
						poolJurorInDb.QuestionnaireResponses.Add(QuestionnaireResponse);
					}
				}
			}
		}

		/// <summary>
		/// Loads the juror with its responses into the context and marks the juror for removal;
		/// only the juror is audited, with OldValue from the passed entity.
		/// </summary>
		public void Delete(PoolJuror entity) {
			var poolJurorInDb = _dbContext.PoolJurors.Include("QuestionnaireResponses").First(t => t.Id == entity.Id);

			_dbContext.PoolJurors.Remove(poolJurorInDb);

			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name)) {
				var audit = new Audit {
					TableId = entity.Id,
					TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
					Action = "Deleted"
				};

				var currentDateTime = _dbContext.GetCurrentDateTime();
				audit.CreateByUserId = _loggedinUserId;
				audit.CreateDate = currentDateTime;
				audit.ModifyByUserId = _loggedinUserId;
				audit.ModifyDate = currentDateTime;

				audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

				_dbContext.Audits.Add(audit);
			}
		}

		/// <summary>
		/// Children are stamped and audited before the juror is added, and adding the juror to the
		/// set also brings in its untracked responses. Each audit goes to NeedToSaveAudits and
		/// holds its entity in NeedToSave.
		/// </summary>
		public void Add(PoolJuror entity) {
			var currentDateTime = _dbContext.GetCurrentDateTime();
			entity.CreateByUserId = _loggedinUserId;
			entity.CreateDate = currentDateTime;
			entity.ModifyByUserId = _loggedinUserId;
			entity.ModifyDate = entity.CreateDate;
			entity.Dirty = false;

			foreach (var child in entity.QuestionnaireResponses) {
				child.ModifyByUserId = _loggedinUserId;
				child.ModifyDate = currentDateTime;
				child.CreateDate = child.ModifyDate.Value;
				child.CreateByUserId = child.ModifyByUserId.Value;
				child.Dirty = false;
				if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(child.GetType()).Name)) {
					var audit = new Audit {
						NeedToSave = child,
						TableId = child.Id,
						TableName = ObjectContext.GetObjectType(child.GetType()).Name,
						Action = "Added"
					};

					audit.CreateByUserId = _loggedinUserId;
					audit.CreateDate = currentDateTime;
					audit.ModifyByUserId = _loggedinUserId;
					audit.ModifyDate = currentDateTime;

					audit.NewValue = FastSerialize.SerializeObject(child, ObjectContext.GetObjectType(child.GetType()).Name, TypeAccessor.Create(child.GetType()));

					_dbContext.NeedToSaveAudits.Add(audit);
				}
			}

			_dbContext.PoolJurors.Add(entity);
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name)) {
				var audit = new Audit {
					NeedToSave = entity,
					TableId = entity.Id,
					TableName = ObjectContext.GetObjectType(entity.GetType()).Name,
					Action = "Added"
				};

				audit.CreateByUserId = _loggedinUserId;
				audit.CreateDate = currentDateTime;
				audit.ModifyByUserId = _loggedinUserId;
				audit.ModifyDate = currentDateTime;

				audit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

				_dbContext.NeedToSaveAudits.Add(audit);
			}
		}

		/// <summary>
		/// Returns null when no juror matches; otherwise it clears Dirty on the juror and on each
		/// response before UpdateDBCopy.
		/// </summary>
		public PoolJuror ById(long Id) {
			var entity = _dbContext.PoolJurors.Include("QuestionnaireResponses").FirstOrDefault(t => t.Id == Id);
			if (entity != null) {
				entity.Dirty = false;
			} else {
				return null;
			}

			foreach (var child in entity.QuestionnaireResponses) {
				child.Dirty = false;
			}
			entity.UpdateDBCopy();
			return entity;
		}

		/// <summary>
		/// Runs ById inside a ReadUncommitted transaction, which can see uncommitted rows; an
		/// exception triggers a rollback and is rethrown.
		/// </summary>
		public PoolJuror ByIdWithNoLock(long id) {
			var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
			try {
				return ById(id);
			} catch (Exception) {
				_dbContext.RollBackTransaction(scope);
				throw;
			} finally {
				_dbContext.CommitTransaction(scope);
			}
		}
	}

}
