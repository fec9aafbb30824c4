/*
 * Stages create, update and delete operations for ReportParameter rows on a shared database
 * context, and adds an Audit entry for each change when the context reports that the table is
 * audited. Init sets the user id that every stamp and audit row uses. Reads clear the Dirty flag,
 * so a later Modify writes a row only if Dirty or ReallyDirty marks it changed again. Nothing here
 * saves: changes and audit rows stay pending on the context, which UnitofWork exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using Jury.Infrastructure.DBContext;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;

namespace Jury.Infrastructure.Repositories
{
    public class ReportParameterRepository : IReportParameterRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// User id stamped on written rows and audit entries. Only Init sets it, so it stays 0
        /// until Init runs.
        /// </summary>
        private long _loggedinUserId;

        public ReportParameterRepository(IDBContext dbContext)
        {
            this._dbContext = dbContext;
        }

        /// <summary>
        /// Returns the same context that the repository stages its changes and audits on.
        /// </summary>
        public IUnitofWork UnitofWork { get { return _dbContext; } }

        public void  Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
	        return _dbContext.GetCurrentDateTime();
        }


        /// <summary>
        /// Loads every row and clears Dirty on each, so passing an unchanged row to Modify does
        /// nothing.
        /// </summary>
        public List<Domain.Entities.ReportParameter> GetAll()
        {
            var result = _dbContext.ReportParameters.ToList();

            foreach (var element in result)
            {
                    element.Dirty = false;
            }

            return result;

        }

        public void Modify(Domain.Entities.ReportParameter entity)
        {
            var dateTime = _dbContext.GetCurrentDateTime();

            // Picks the tracked row that will receive the caller's values.
            Domain.Entities.ReportParameter currentDB = entity.DBSynch;


            // There are three cases. With no DBSynch snapshot, the row is fetched by Id, and First
            // throws if it is gone. With a snapshot whose Id is not yet tracked, the snapshot
            // itself is attached and becomes the target. If that Id is already tracked, the
            // tracked row is used, because attaching a second instance with the same key would
            // fail.
            if (entity.DBSynch == null)
                currentDB = _dbContext.ReportParameters.First(t => t.Id == entity.Id);
            else if (!_dbContext.ReportParameters.Local.Any(e => e.Id == entity.Id))
                _dbContext.ReportParameters.Attach(entity.DBSynch);
            else
                currentDB = _dbContext.ReportParameters.First(t => t.Id == entity.Id);

            
            // When ReallyDirty has a value it overrides Dirty. For example, ReallyDirty null with
            // Dirty false skips, and ReallyDirty true writes even with Dirty false. The lookup
            // above has already run, so a clean call can still leave a snapshot attached.
            if ((!(entity.ReallyDirty.HasValue)) && entity.Dirty == false || (entity.ReallyDirty.HasValue && entity.ReallyDirty == false))
                return;

            // Stamps are set before SetValues below, so they are copied onto the tracked row as
            // well.
            entity.ModifyByUserId = _loggedinUserId;
	        entity.ModifyDate = _dbContext.GetCurrentDateTime();

	        //if either createDate or createdby is not filled, fill it up
	        //in case existing code does not pass us the needed data.
	        if (entity.CreateDate == DateTime.MinValue)
		        entity.CreateDate = entity.ModifyDate.Value;

	        // Fills CreateByUserId from ModifyByUserId, the current user, only when the caller
	        // left it 0.
	        if (entity.CreateByUserId == 0)
		        entity.CreateByUserId = entity.ModifyByUserId.Value;

	        entity.Dirty = false;

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit log = new Audit();

                log.TableId = entity.Id;
                log.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;

                log.Action = "Modified";
                log.CreateByUserId = _loggedinUserId;
                log.CreateDate = dateTime;
                log.ModifyByUserId = _loggedinUserId;
                log.ModifyDate = dateTime;

                log.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                // The old state prefers the caller's DBSynch snapshot over the fetched row.
                log.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? currentDB, ObjectContext.GetObjectType(currentDB.GetType()).Name, TypeAccessor.Create(currentDB.GetType()));

                _dbContext.Audits.Add(log);
            }

           
            // Copies the entity's scalar property values onto the tracked row. Navigation
            // properties are not copied.
            _dbContext.Entry(currentDB).CurrentValues.SetValues(entity);

        }


        public void Delete(Domain.Entities.ReportParameter entity)
        {
            // Loads the row by Id, and First throws if there is none, then removes that tracked
            // instance. The audit below serializes the caller's entity, not the loaded one.
            var entityFound = _dbContext.ReportParameters.First(t => t.Id == entity.Id);
            _dbContext.ReportParameters.Remove(entityFound);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit log = new Audit();

                log.TableId = entity.Id;
                log.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;

                log.Action = "Deleted";
                DateTime dateTime = _dbContext.GetCurrentDateTime();
                log.CreateByUserId =_loggedinUserId;
                log.CreateDate = dateTime;
                log.ModifyByUserId = _loggedinUserId;
                log.ModifyDate = dateTime;

                log.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

                _dbContext.Audits.Add(log);
            }
        }


        public void Add(Domain.Entities.ReportParameter entity)
        {
            // Overwrites any stamps the caller set with the current user and one context time, so
            // CreateDate equals ModifyDate.
            var dateTime = _dbContext.GetCurrentDateTime();

            entity.CreateByUserId = _loggedinUserId;
	        entity.CreateDate = dateTime;
	        entity.ModifyByUserId = _loggedinUserId;
	        entity.ModifyDate = entity.CreateDate;
	        entity.Dirty = false;

            _dbContext.ReportParameters.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit log = new Audit();
                // Unlike Modify and Delete, this log carries the entity in NeedToSave and is
                // queued in NeedToSaveAudits. TableId is read before any save, so it holds
                // whatever Id the entity has now.
                log.NeedToSave = entity;
                log.TableId = entity.Id;
                log.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;

                log.Action = "Added";
                log.CreateByUserId = _loggedinUserId;
                log.CreateDate = dateTime;
                log.ModifyByUserId = _loggedinUserId;
                log.ModifyDate = dateTime;

                log.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                
                _dbContext.NeedToSaveAudits.Add(log);
            }
            
        }

        public Domain.Entities.ReportParameter ById(long Id)
        {
            var entity = _dbContext.ReportParameters.FirstOrDefault(t => t.Id == Id);

            //Ok, This is intentional.  We only do this because
            //#1 it's Query 101 that databasing is fastest when using Primary keys.
            //#2 99.99999% of the time, this call will be used to get something to change in the database
            //if we do remove this, it will be dirty and process needlessly.
            if (entity == null)
                return null;

            // Clearing Dirty before UpdateDBCopy makes a fetched row count as unchanged for Modify
            // until it is marked dirty again.
            entity.Dirty = false;

            entity.UpdateDBCopy();

            return entity;
        }

        public Domain.Entities.ReportParameter ByIdWithNoLock(long id)
        {
            // Reads at read-uncommitted isolation, so changes that other transactions have not yet
            // committed can be returned.
            var transaction = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the transaction is rolled back and the original exception is
                // rethrown.
                _dbContext.RollBackTransaction(transaction);
                throw;
            }
            finally { _dbContext.CommitTransaction(transaction); }
        }

    }
}
