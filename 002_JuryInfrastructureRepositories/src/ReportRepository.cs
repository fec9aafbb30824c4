/*
 * Stages create, update and delete operations for Report rows together with their ReportParameter
 * children on a shared database context, and writes Audit entries for tables the context marks as
 * audited. Init sets the user id used for all stamps and audit rows. Reads load each report with
 * its parameters and clear Dirty at both levels, so Modify writes only what is marked dirty again.
 * Modify updates the parent, then reconciles the child list by Id: matched children are updated,
 * missing ones are deleted and unknown ones are added. Audits for added rows are queued in
 * NeedToSaveAudits and the others go to Audits. Nothing here saves.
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
    public class ReportRepository : IReportRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init runs. Add and Modify stamp rows and audits with this value.
        /// </summary>
        private long _loggedinUserId;

        public ReportRepository(IDBContext dbContext)
        {
            this._dbContext = dbContext;
        }

        /// <summary>
        /// Returns the same context on which this repository stages changes and audits.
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


        public List<Domain.Entities.Report> GetAll()
        {
            // Include loads each report's parameters in the same query, so both levels are in
            // memory and the loop clears Dirty on each of them.
            var result = _dbContext.Reports.Include("ReportParameters").ToList();

            foreach (var element in result)
            {
                    element.Dirty = false;
                    
                foreach (var elementReportParameters in element.ReportParameters)
                {
                        elementReportParameters.Dirty = false;
                    
                }
            }

            return result;

        }

        public void Modify(Domain.Entities.Report entity)
        {
            var dateTime = _dbContext.GetCurrentDateTime();

            // This starts as the caller's snapshot and may be replaced below by the tracked row
            // fetched by Id.
            Domain.Entities.Report currentDB = entity.DBSynch;


            // The cases match ReportParameterRepository.Modify. When the snapshot is attached, the
            // child reconciliation below compares against the snapshot's ReportParameters, not a
            // fresh query.
            if (entity.DBSynch == null)
                currentDB = _dbContext.Reports.Include("ReportParameters").First(t => t.Id == entity.Id);
            else if (!_dbContext.Reports.Local.Any(e => e.Id == entity.Id))
                _dbContext.Reports.Attach(entity.DBSynch);
            else
                currentDB = _dbContext.Reports.Include("ReportParameters").First(t => t.Id == entity.Id);

            
            // Parent fields are written only when dirty, with ReallyDirty overriding Dirty when
            // set. There is no early return, so child reconciliation still runs for a clean
            // parent.
            if ((!(entity.ReallyDirty.HasValue)) && entity.Dirty || (entity.ReallyDirty.HasValue && entity.ReallyDirty == true))
            {
                entity.ModifyByUserId = _loggedinUserId;
                // ModifyDate comes from a second context-time read, while the audit rows and
                // children use dateTime, read at the top.
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                //if either createDate or createdby is not filled, fill it up
                //in case existing code does not pass us the needed data.
                if (entity.CreateDate == DateTime.MinValue)
                    entity.CreateDate = entity.ModifyDate.Value;

                // Fills CreateByUserId from the current user only when the caller left it 0.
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

                // Copies scalar values only. The ReportParameters collection is reconciled
                // separately below.
                _dbContext.Entry(currentDB).CurrentValues.SetValues(entity);
            }

            // With SkipSaveReportParameters set, the children are left untouched: no updates,
            // deletes or adds.
            if (!(entity.SkipSaveReportParameters))
            {
     
                //Handle Children Entities
                var childListCurrentDB = currentDB.ReportParameters.ToList();
                //Children Editing Code
                foreach (var item in childListCurrentDB)
                {

                    // SingleOrDefault throws if the caller's list holds two children with this Id.
                    var fromWhere = entity.ReportParameters.SingleOrDefault(i => i.Id == item.Id);

                    if (fromWhere != null)
                    {

                        // Applies the same ReallyDirty-over-Dirty rule as the parent. A clean
                        // matched child is left as it is.
                        if ((!(fromWhere.ReallyDirty.HasValue)) && fromWhere.Dirty == false || (fromWhere.ReallyDirty.HasValue && fromWhere.ReallyDirty == false))
                            continue;

                        fromWhere.ModifyByUserId = _loggedinUserId;
                        // Child stamps use the single dateTime read at the top, so all children
                        // updated in one call share it.
                        fromWhere.ModifyDate = dateTime;

                        //if either createDate or createdby is not filled, fill it up
                        //in case existing code does not pass us the needed data.
                        if (fromWhere.CreateDate == DateTime.MinValue)
                            fromWhere.CreateDate = fromWhere.ModifyDate.Value;

                        if (fromWhere.CreateByUserId == 0)
                            fromWhere.CreateByUserId = fromWhere.ModifyByUserId.Value;

                        fromWhere.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(fromWhere.GetType()).Name))
                        {
                            Audit log = new Audit();

                            log.TableId = fromWhere.Id;
                            log.TableName = ObjectContext.GetObjectType(fromWhere.GetType()).Name;

                            log.Action = "Modified";
                            log.CreateByUserId =_loggedinUserId;
                            log.CreateDate = dateTime;
                            log.ModifyByUserId =_loggedinUserId;
                            log.ModifyDate = dateTime;

                            log.NewValue = FastSerialize.SerializeObject(fromWhere, ObjectContext.GetObjectType(fromWhere.GetType()).Name, TypeAccessor.Create(fromWhere.GetType()));
                            log.OldValue = FastSerialize.SerializeObject(item, ObjectContext.GetObjectType(item.GetType()).Name, TypeAccessor.Create(item.GetType()));

                            _dbContext.Audits.Add(log);
                        }
                        
                        // Copies the caller's child values onto the tracked child row.
                        _dbContext.Entry(item).CurrentValues.SetValues(fromWhere);
                    }
                    else if (!(entity.PreventChildDeletes))
                    {
                        // Reached only for a stored child that is absent from the caller's list
                        // while PreventChildDeletes is false. With that flag set, absent children
                        // are kept.
                        _dbContext.ReportParameters.Remove(item);
                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(item.GetType()).Name))
                        {
                            Audit log = new Audit();

                            log.TableId = item.Id;
                            log.TableName = ObjectContext.GetObjectType(item.GetType()).Name;

                            log.Action = "Deleted";
                            log.CreateByUserId =_loggedinUserId;
                            log.CreateDate = dateTime;
                            log.ModifyByUserId =_loggedinUserId;
                            log.ModifyDate = dateTime;

                            // The deleted child's last tracked state is the only value the log
                            // records.
                            log.OldValue = FastSerialize.SerializeObject(item, ObjectContext.GetObjectType(item.GetType()).Name, TypeAccessor.Create(item.GetType()));

                            _dbContext.Audits.Add(log);
                        }
                    }
                }
                //New Children Code
                foreach (var ReportParameter in entity.ReportParameters)
                {
                    // A child is new when its Id matches no stored child. With stored Ids {1, 2},
                    // several children with Id 0 each pass and are each added.
                    if (!(childListCurrentDB.Any(i => i.Id == ReportParameter.Id)))
                    {
                        ReportParameter.ModifyByUserId = _loggedinUserId;
                        ReportParameter.ModifyDate = dateTime;
                        // The creation stamps of a new child are always overwritten, not filled
                        // only when empty as for updated children.
                        ReportParameter.CreateDate = ReportParameter.ModifyDate.Value;
                        ReportParameter.CreateByUserId = ReportParameter.ModifyByUserId.Value;
                        ReportParameter.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(ReportParameter.GetType()).Name))
                        {
                            Audit log = new Audit();
                            // The child itself is kept in NeedToSave, and its TableId is read
                            // before any save.
                            log.NeedToSave = ReportParameter;
                            log.TableId = ReportParameter.Id;
                            log.TableName = ObjectContext.GetObjectType(ReportParameter.GetType()).Name;

                            log.Action = "Added";
                            log.CreateByUserId = _loggedinUserId;
                            log.CreateDate = dateTime;
                            log.ModifyByUserId = _loggedinUserId;
                            log.ModifyDate = dateTime;

                            log.NewValue = FastSerialize.SerializeObject(ReportParameter, ObjectContext.GetObjectType(ReportParameter.GetType()).Name, TypeAccessor.Create(ReportParameter.GetType()));
                            
                            _dbContext.NeedToSaveAudits.Add(log);
                        }

                        // The child is added through the tracked parent's collection rather than
                        // the ReportParameters set, so EF finds it as a new related row when it
                        // detects changes.
                        currentDB.ReportParameters.Add(ReportParameter);
                    }
                }
            }
        }


        public void Delete(Domain.Entities.Report entity)
        {
            // Loads the report with its parameters, then removes it. Only the parent gets an audit
            // row, serialized from the caller's entity rather than the loaded one.
            var entityFound = _dbContext.Reports.Include("ReportParameters").First(t => t.Id == entity.Id);
            _dbContext.Reports.Remove(entityFound);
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


        public void Add(Domain.Entities.Report entity)
        {
            var dateTime = _dbContext.GetCurrentDateTime();

            // The parent and every child share one context time, and any stamps the caller
            // supplied are overwritten.
            entity.CreateByUserId = _loggedinUserId;
	        entity.CreateDate = dateTime;
	        entity.ModifyByUserId = _loggedinUserId;
	        entity.ModifyDate = entity.CreateDate;
	        entity.Dirty = false;

            // Children are stamped and audited before the parent is added, so their Added audits
            // are queued ahead of the parent's.
            foreach (var childReportParameter in entity.ReportParameters)
            {
                childReportParameter.ModifyByUserId = _loggedinUserId;
                childReportParameter.ModifyDate = dateTime;
                childReportParameter.CreateDate = childReportParameter.ModifyDate.Value;
                childReportParameter.CreateByUserId = childReportParameter.ModifyByUserId.Value;
                childReportParameter.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(childReportParameter.GetType()).Name))
                {
                    Audit log = new Audit();
                    log.NeedToSave = childReportParameter;
                    log.TableId = childReportParameter.Id;
                    log.TableName = ObjectContext.GetObjectType(childReportParameter.GetType()).Name;

                    log.Action = "Added";
                    log.CreateByUserId = _loggedinUserId;
                    log.CreateDate = dateTime;
                    log.ModifyByUserId = _loggedinUserId;
                    log.ModifyDate = dateTime;

                    log.NewValue = FastSerialize.SerializeObject(childReportParameter, ObjectContext.GetObjectType(childReportParameter.GetType()).Name, TypeAccessor.Create(childReportParameter.GetType()));

                    _dbContext.NeedToSaveAudits.Add(log);
                }

            }

            // DbSet.Add also marks untracked children reachable through ReportParameters as Added,
            // so they need no separate Add.
            _dbContext.Reports.Add(entity);
            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit log = new Audit();
                log.NeedToSave = entity;
                // TableId is read before any save, so it holds the Id the entity has now. The
                // entity itself is kept in NeedToSave.
                log.TableId = entity.Id;
                log.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;

                log.Action = "Added";
                log.CreateByUserId =_loggedinUserId;
                log.CreateDate = dateTime;
                log.ModifyByUserId =_loggedinUserId;
                log.ModifyDate = dateTime;

                log.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
                
                _dbContext.NeedToSaveAudits.Add(log);
            }
            
        }

        public Domain.Entities.Report ById(long Id)
        {
            // Loads the parent and its children in one query by primary key. The result is null
            // when no row matches.
            var entity = _dbContext.Reports.Include("ReportParameters").FirstOrDefault(t => t.Id == Id);

            //Ok, This is intentional.  We only do this because
            //#1 it's Query 101 that databasing is fastest when using Primary keys.
            //#2 99.99999% of the time, this call will be used to get something to change in the database
            //if we do remove this, it will be dirty and process needlessly.
            if (entity == null)
                return null;

            entity.Dirty = false;

            // Children have Dirty cleared too, but UpdateDBCopy is called on the parent only.
            foreach (var childReportParameter in entity.ReportParameters)
                childReportParameter.Dirty = false;

            entity.UpdateDBCopy();

            return entity;
        }

        public Domain.Entities.Report ByIdWithNoLock(long id)
        {
            // Reads at read-uncommitted isolation, so the report and its parameters may include
            // uncommitted changes from other transactions.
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
