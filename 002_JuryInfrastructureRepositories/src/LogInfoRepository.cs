/*
 * Repository for LogInfo rows that reads them through the shared IDBContext and stages adds, edits
 * and deletes in that context. When NeedToAuditTable approves the entity's table, it also stages
 * an Audit entry beside each change. None of its methods saves: changes and audits stay pending in
 * the context exposed as UnitofWork until that is committed. Init must run before Add, Modify or
 * Delete, since those stamp the user id it stores. Reads clear Dirty so that fresh rows start
 * unchanged, and Modify copies a changed entity onto a tracked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using Jury.Infrastructure;
using Jury.Domain.Repositories;
using Jury.Infrastructure.DBContext;
using System.Transactions;

namespace Jury.Infrastructure.Repositories
{
    public class LogInfoRepository : ILogInfoRepository
    {
        private Jury.Infrastructure.DBContext.IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init is called, so any change staged before that is stamped with user id
        /// 0.
        /// </summary>
        private long _loggedinUserId;
        public LogInfoRepository(Jury.Infrastructure.DBContext.IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// Hands out the context itself, so committing this unit of work commits everything these
        /// methods staged in it.
        /// </summary>
        public IUnitofWork UnitofWork
        {
           get { return _dbContext; }
        }
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }		
		
        public List<LogInfo> GetAll()
        {
            // Every loaded row has Dirty cleared, so Modify will not treat a row read here as
            // changed until the caller marks it again.
            var resultDB = _dbContext.LogInfoes.ToList();
            foreach (var item in resultDB)
            {
				item.Dirty = false;
				
            }
             return resultDB;
        }
		
 		
		
        public void Modify(LogInfo entity)
        {
            var currentElemenetDateTime = _dbContext.GetCurrentDateTime();
            // Chooses the row that will receive the new values. That is the entity's DBSynch
            // snapshot if it has one, otherwise the row loaded by Id, where First throws when no
            // row matches.
            var dbCopy = entity.DBSynch;

            if (entity.DBSynch == null)
            {
                dbCopy = _dbContext.LogInfoes.First(t => t.Id == entity.Id);
            }
            else
            {
                // The snapshot is attached only when no entity with this Id is already tracked.
                // Attaching a second instance with the same key makes Entity Framework throw, so
                // the tracked one is used instead.
                if (!_dbContext.LogInfoes.Local.Any(e => e.Id == entity.Id))
                {
                    _dbContext.LogInfoes.Attach(dbCopy);
                }
                else
                {
                    dbCopy = _dbContext.LogInfoes.First(t => t.Id == entity.Id);
                }
            } 			

            // ReallyDirty, when set, decides alone, and Dirty counts only when ReallyDirty is
            // null. For example, ReallyDirty null with Dirty true updates the row, while
            // ReallyDirty false with Dirty true does nothing.
            if (!entity.ReallyDirty.HasValue && entity.Dirty == true ||
                entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)
            { 
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // Backfills creation fields the entity never had. A null or DateTime.MinValue
                // CreateDate takes the new ModifyDate, and a CreateByUserId of 0 takes the current
                // user.
                if (entity.CreateDate == null || entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;
                if (entity.CreateByUserId == 0)
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                entity.Dirty = false;
                // GetObjectType maps an Entity Framework proxy type to its entity class. The audit
                // check and TableName therefore use the class name rather than the generated proxy
                // name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    var audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = currentElemenetDateTime;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = currentElemenetDateTime;
                    audit.NewValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                    // Old values come from the DBSynch snapshot when present, else from the loaded
                    // row. This must be serialized before SetValues below, which would otherwise
                    // already have overwritten dbCopy with the new values.
                    var oldCopy = entity.DBSynch ?? dbCopy;
                    audit.OldValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(oldCopy,ObjectContext.GetObjectType(oldCopy.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(oldCopy.GetType()));
                    _dbContext.Audits.Add(audit);
                }

                // Copies the entity's values onto the tracked row, so the context holds them as a
                // pending update.
                _dbContext.Entry(dbCopy).CurrentValues.SetValues(entity);
				
				
				
            }
        }
        public void Delete(LogInfo entity)
        {
            // Removes the tracked row found by Id, and First throws if there is none. The audit's
            // OldValue, however, serializes the entity passed in rather than that row.
            var dbElement = _dbContext.LogInfoes.First(t => t.Id == entity.Id);
            _dbContext.LogInfoes.Remove(dbElement);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                var currentDateTime = _dbContext.GetCurrentDateTime();
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                audit.OldValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                _dbContext.Audits.Add(audit);
            }
        }
        /// <summary>
        /// Stamps creator and modifier with the current user and one timestamp, so CreateDate and
        /// ModifyDate start equal.
        /// </summary>
        public void Add(LogInfo entity)
        {
            var currentElemenetDateTime = _dbContext.GetCurrentDateTime();
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate =  currentElemenetDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = entity.CreateDate;
            entity.Dirty = false;
			
            _dbContext.LogInfoes.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                var audit1 = new Audit();
                // Unlike Modify and Delete, this audit goes to NeedToSaveAudits with the new
                // entity linked through NeedToSave, instead of straight into Audits.
                audit1.NeedToSave = entity;
                audit1.TableId = entity.Id;
                audit1.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit1.Action = "Added";
                audit1.CreateByUserId = _loggedinUserId;
                audit1.CreateDate = currentElemenetDateTime;
                audit1.ModifyByUserId =_loggedinUserId;
                audit1.ModifyDate =currentElemenetDateTime;
                audit1.NewValue = Jury.Infrastructure.CrossCutting.Utilities.FastMember.FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, Jury.Infrastructure.CrossCutting.Utilities.FastMember.TypeAccessor.Create(entity.GetType()));
                _dbContext.NeedToSaveAudits.Add(audit1);
            }
			
			
        }
        public LogInfo ById(long Id)
        {
            // Returns null when no row has this Id; otherwise it clears Dirty and calls
            // UpdateDBCopy on the row before returning it.
            var resultDB = _dbContext.LogInfoes.Where(t=>t.Id == Id).FirstOrDefault();
			if(resultDB != null)
			{
				resultDB.Dirty = false;
			}
			else
			{
				return null;
			}
			resultDB.UpdateDBCopy();
            return resultDB;
        }
		
		public LogInfo ByIdWithNoLock(long id)
        {
			// Runs ById inside a read-uncommitted transaction opened on the context; on an
			// exception it rolls the transaction back and rethrows.
			var _transaction = _dbContext.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            try
            {
               return ById(id);
            }
            catch (Exception)
            {
                _dbContext.RollBackTransaction(_transaction);
				throw;   
            }
            finally
            {
                _dbContext.CommitTransaction(_transaction);
            }
        }
    }
}
