/*
 * Loads, adds, changes and removes PanelStatus rows through the Entity Framework context. Each
 * write stamps create and modify users and times, and for tables the context marks for auditing it
 * also records an Audit holding serialized new and/or old values. These methods only stage changes
 * on the context, and no save is called here, so the caller commits through UnitofWork. Init
 * supplies the user id used in every stamp and audit. ById calls UpdateDBCopy on what it returns,
 * and Modify uses entity.DBSynch, when set, as the row to update and the old value to audit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Transactions;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Repositories;


namespace Jury.Infrastructure.Repositories
{
    public class PanelStatusRepository : IPanelStatusRepository
    {
        private IDBContext _dbContext;
        private long _loggedinUserId;


        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }


        #region Constructor(s)
        public PanelStatusRepository(IDBContext dbContext )
        {
            _dbContext = dbContext;
        }
        #endregion

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;

        }
        #region add, update, delete


        /// <summary>
        /// The same time source the stamps below use.
        /// </summary>
        public System.DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        /// <summary>
        /// Clears Dirty on every loaded row, so Modify skips a row until it is marked changed
        /// again.
        /// </summary>
        public List<PanelStatus> GetAll()
        {
            List<PanelStatus> entityLs = _dbContext.PanelStatuses.ToList();
            foreach (PanelStatus e in entityLs)
            {
                e.Dirty = false;
            }
            return entityLs;
        }


        /// <summary>
        /// Finds the tracked row to update. With no DBSynch it loads the row by id, and First
        /// throws if the row is missing. When DBSynch is set and no entity with that id is tracked,
        /// the copy is attached; when one is tracked, the tracked one is used instead, since
        /// attaching a second instance with the same key fails in Entity Framework.
        /// </summary>
        public void Modify(PanelStatus entity)
        {
            DateTime currentTime = _dbContext.GetCurrentDateTime();

            PanelStatus tmp = entity.DBSynch;

            if (tmp == null)
            {
                tmp = _dbContext.PanelStatuses.First(t => t.Id == entity.Id);
            }
            else
            {
                bool iscol = _dbContext.PanelStatuses.Local.Any(e => e.Id == entity.Id);

                if (iscol == false)
                {
                    _dbContext.PanelStatuses.Attach(tmp);
                }
                else
                {
                    tmp = _dbContext.PanelStatuses.First(t => t.Id == entity.Id);
                }
            }

            // ReallyDirty, when set, overrides Dirty. For example, ReallyDirty false skips the
            // update even if Dirty is true, and an unchanged entity leaves the context untouched.
            if (
                    (entity.ReallyDirty == null && entity.Dirty == true)
                    ||
                    (entity.ReallyDirty != null && entity.ReallyDirty == true)
                )
            {
                string entityName = ObjectContext.GetObjectType(entity.GetType()).Name;
                string tableName = entityName;
                string action = "Modified";

                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // An entity whose create fields were never set takes the modify values, so
                // CreateDate is not left at MinValue and CreateByUserId is not left at 0.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate=entity.ModifyDate.Value;
                }

                if(entity.CreateByUserId==0)
                {
                    entity.CreateByUserId=entity.ModifyByUserId.Value;
                }


                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(tableName))
                {
                    Audit a = new Audit();
                    a.TableId = entity.Id;
                    a.TableName = tableName;
                    a.Action = action;
                    a.CreateByUserId = _loggedinUserId;
                    a.CreateDate = currentTime;
                    a.ModifyByUserId = _loggedinUserId;
                    a.ModifyDate = currentTime;
                    a.NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, tableName, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                    // The old value comes from DBSynch when present, else from tmp, which still
                    // holds the stored values because SetValues runs later.
                    a.OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity.DBSynch ?? tmp, ObjectContext.GetObjectType(tmp.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(tmp.GetType()));

                    _dbContext.Audits.Add(a);

                }

                // Copies the entity's values onto the tracked row so the changed properties are
                // marked. This must follow the audit so OldValue is serialized before the change.
                _dbContext.Entry(tmp).CurrentValues.SetValues(entity);
            }
        }


        /// <summary>
        /// Loads the row by id, throwing if it is absent, and marks it for removal. The audit's
        /// OldValue serializes the passed entity, not the loaded row.
        /// </summary>
        public void  Delete(PanelStatus entity)
        {
            PanelStatus e = _dbContext.PanelStatuses.First(t => t.Id == entity.Id);
            _dbContext.PanelStatuses.Remove(e);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit a = new Audit();
                a.TableId = entity.Id;
                a.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                a.Action = "Deleted";

                DateTime now = _dbContext.GetCurrentDateTime();

                a.CreateByUserId = _loggedinUserId;
                a.CreateDate = now;
                a.ModifyByUserId = _loggedinUserId;
                a.ModifyDate = now;
                a.OldValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));

                _dbContext.Audits.Add(a);
            }

        }


        /// <summary>
        /// The create and modify stamps share one time. The audit takes TableId before any save,
        /// keeps the entity on NeedToSave, and is queued in NeedToSaveAudits rather than Audits.
        /// </summary>
        public void  Add(PanelStatus entity)
        {

            DateTime now = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = now;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;

            _dbContext.PanelStatuses.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit a = new Audit();
                a.NeedToSave = entity;
                a.TableId = entity.Id;
                a.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                a.Action = "Added";
                a.CreateByUserId = _loggedinUserId;
                a.CreateDate = now;
                a.ModifyByUserId = _loggedinUserId;
                a.ModifyDate = now;
                a.NewValue = Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));

                _dbContext.NeedToSaveAudits.Add(a);
            }
        }

        #endregion

        #region ById


        /// <summary>
        /// Returns null when no row has the id. Otherwise it clears Dirty and calls UpdateDBCopy
        /// before returning the entity.
        /// </summary>
        public PanelStatus ById(long Id)
        {


            PanelStatus entity = _dbContext.PanelStatuses.FirstOrDefault(t => t.Id == Id);

            if (entity != null)
            {
                entity.Dirty = false;
            }
            else
            {
                return null;
            }

            entity.UpdateDBCopy();

            return entity;
        }
        /// <summary>
        /// Runs ById inside a transaction opened at ReadUncommitted, so the lookup can see rows
        /// other transactions have not committed. The transaction is ended in finally once the
        /// result has been taken.
        /// </summary>
        public PanelStatus ByIdWithNoLock(long id)
        {


            var tran = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(tran);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(tran);
            }
        }
        #endregion
    }
}
