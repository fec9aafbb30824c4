/*
 * Keeps PanelJurorStatus records in an Entity Framework context with the same pattern as the juror
 * repository, but without child collections. Reads clear Dirty, and ById also calls UpdateDBCopy.
 * Modify, Add and Delete stamp user ids and times and queue Audit rows for audited tables. Nothing
 * here saves; changes wait in the context returned by UnitofWork, and Init must run first because
 * every stamp uses its user id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
namespace Jury.Infrastructure.Repositories
{
    public class PanelJurorStatusRepository: IPanelJurorStatusRepository 
    {
        private IDBContext _dbContext ;
        /// <summary>
        /// Stays 0 until Init runs, and is copied into every create, modify and audit user id.
        /// </summary>
        private Int64 _loggedinUserId;
        public PanelJurorStatusRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// The context doubles as the unit of work, so the caller commits the changes this class
        /// queues.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }  
        }
	
        public void Init( Int64 loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
        /// <summary>
        /// Loads all statuses and marks each one as not dirty; unlike ById, this does not call
        /// UpdateDBCopy.
        /// </summary>
        public List<PanelJurorStatus> GetAll()
        {
            List<PanelJurorStatus> tList = _dbContext.PanelJurorStatuses
                .ToList();

            foreach (PanelJurorStatus item in tList)
            {
                item.Dirty = false;
            }

            return tList;
    }
        /// <summary>
        /// With no DBSynch, the stored status is queried with First, which throws if the Id is
        /// missing. An untracked DBSynch is attached instead of queried, and an already tracked
        /// status is queried again, which returns the tracked instance.
        /// </summary>
        public void Modify(PanelJurorStatus entity)
        {
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            PanelJurorStatus dbEntity = entity.DBSynch;
            if (dbEntity == null)
            {
                dbEntity = _dbContext.PanelJurorStatuses
                .First(t => t.Id == entity.Id); //getting current db version 
            }
            else if (!_dbContext.PanelJurorStatuses.Local.Any(e => e.Id == entity.Id))
                _dbContext.PanelJurorStatuses.Attach(dbEntity);
            else
            {
                dbEntity = _dbContext.PanelJurorStatuses
                .First(t => t.Id == entity.Id); //getting current db version 
            }
            //In some strange situations when we set Dirty flag to true we really want to save it to Database or some times Set Dirty flag to false but we really want to save the related Entity to Data base! 
            if ((entity.ReallyDirty == null && entity.Dirty) || (entity.ReallyDirty != null && (bool)entity.ReallyDirty))
            {
                // Reached when ReallyDirty is true, or when ReallyDirty is null and Dirty is true.
                // With ReallyDirty false, nothing is stamped, audited or copied, even if Dirty is
                // true.
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // A MinValue CreateDate and a CreateByUserId of 0 count as unset and take the new
                // modify values.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;

                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;

                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    Audit au = new Audit();
                    au.TableId = entity.Id;
                    au.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    au.Action = "Modified";

                    au.CreateByUserId = _loggedinUserId;
                    au.CreateDate = currentDate;
                    au.ModifyByUserId = _loggedinUserId;
                    au.ModifyDate = currentDate;

                    au.NewValue = FastSerialize.SerializeObject(entity,
                        ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                    // Old values are the DBSynch snapshot when it is present, otherwise the stored
                    // status; the type name is taken from dbEntity in both cases.
                    au.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? dbEntity,
                        ObjectContext.GetObjectType(dbEntity.GetType()).Name, TypeAccessor.Create(dbEntity.GetType()));
                    _dbContext.Audits.Add(au);
                }

                //We can only set Current values for tracked items in Db
                _dbContext.Entry(dbEntity).CurrentValues.SetValues(entity);
            }

        }
        /// <summary>
        /// First throws when no stored status has this Id. The Deleted audit serializes the
        /// caller's instance, and the audit time is read only when auditing is on.
        /// </summary>
        public void Delete(PanelJurorStatus entity)
        {
            PanelJurorStatus dbEntity = _dbContext.PanelJurorStatuses
                .First(t => t.Id == entity.Id);

            _dbContext.PanelJurorStatuses.Remove(dbEntity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit au = new Audit();
                au.TableId = entity.Id;
                au.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                au.Action = "Deleted";

                DateTime currentDate = _dbContext.GetCurrentDateTime();

                au.CreateByUserId = _loggedinUserId;
                au.CreateDate = currentDate;
                au.ModifyByUserId = _loggedinUserId;
                au.ModifyDate = currentDate;

                au.OldValue = FastSerialize.SerializeObject(entity,
                    ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(au);
            }
        }
        /// <summary>
        /// Overwrites any existing stamps with the Init user and one time, with ModifyDate equal to
        /// CreateDate. The Added audit is queued in NeedToSaveAudits with the entity held in
        /// NeedToSave.
        /// </summary>
        public void Add(PanelJurorStatus entity)
        {
            DateTime currentDate = _dbContext.GetCurrentDateTime();
            
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDate;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            
            entity.Dirty = false;



            _dbContext.PanelJurorStatuses.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit au = new Audit();
                au.NeedToSave = entity;
                au.TableId = entity.Id;
                au.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                au.Action = "Added";

                au.CreateByUserId = _loggedinUserId;
                au.CreateDate = currentDate;
                au.ModifyByUserId = _loggedinUserId;
                au.ModifyDate = currentDate;

                au.NewValue = FastSerialize.SerializeObject(entity,
                    ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(au);
            }

        }
        /// <summary>
        /// Returns null for an unknown Id; otherwise Dirty is cleared before UpdateDBCopy is
        /// called.
        /// </summary>
        public PanelJurorStatus ById(Int64 Id)
        {
            PanelJurorStatus tail =   _dbContext.PanelJurorStatuses
                .FirstOrDefault(t => t.Id == Id);
            if (tail == null)
                return null;

            tail.Dirty = false;
            tail.UpdateDBCopy();
            return tail;
        }
        
        /// <summary>
        /// Calls ById under a read-uncommitted scope from the context. A failure rolls the scope
        /// back and rethrows, and CommitTransaction runs in the finally block on every exit.
        /// </summary>
        public PanelJurorStatus ByIdWithNoLock(Int64 id)
        {
            TransactionScope scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                _dbContext.CommitTransaction(scope);
            }
        }

 
 

    }

    
}
