/*
 * Stages Fee records and their FeeDisbursement children in a shared database context, together
 * with audit entries, for the caller to save later through UnitofWork. Reads clear the Dirty flag
 * on each loaded record so that Modify does not treat untouched records as changed. Modify finds
 * the tracked database copy, copies the caller's values onto it when the Fee counts as changed,
 * and then brings the child rows in line with entity.FeeDisbursements by updating, removing or
 * adding them. Init should run before any write, because every stamp and audit row carries
 * _loggedinUserId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Domain.Entities;
using System.Data.Entity.Infrastructure;
using System.Transactions;
using System.Data.Entity.Core.Objects;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
namespace Jury.Infrastructure.Repositories
{
/// <summary>
/// One instance holds a single user id for its whole life, so an instance reused across users keeps
/// stamping the id from the last Init call.
/// </summary>
public class FeeRepository :IFeeRepository
    {
        private IDBContext _dbContext;
        /// <summary>
        /// Written into the CreateByUserId, ModifyByUserId and audit user fields, and stays 0 until
        /// Init is called.
        /// </summary>
        private long _loggedinUserId = 0;
		public FeeRepository(IDBContext dbContext) 
        {
			_dbContext = dbContext;
        }
		/// <summary>
		/// Returns the same context the repository writes into, so a commit through it saves the
		/// staged Fee changes and their audit rows together.
		/// </summary>
		public IUnitofWork UnitofWork { get{ return _dbContext;}}
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
		}
        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }
		//Read all
		public List<Fee> GetAll( )
		{
			// Include loads each Fee's FeeDisbursements in the same query, so the loop below can
			// reach the children.
			var _list = _dbContext.Fees.Include("FeeDisbursements")
				.ToList();
			foreach(var item in _list)
			{
			                    // Clears the flag that Modify reads when ReallyDirty has no value,
			                    // so records fresh from the database count as unchanged.
			                    item.Dirty = false;
                foreach (var child in item.FeeDisbursements)
                {
                    child.Dirty = false;
				}
			}
			return _list;
		}
        /// <summary>
        /// Nothing is saved here; every change and audit row is only staged in _dbContext until the
        /// unit of work commits.
        /// </summary>
        public void Modify(Fee entity)
        {
            DateTime currentTime = _dbContext.GetCurrentDateTime();

            // A copy of the database record that the caller already holds, if there is one; when
            // it exists it supplies OldValue for the audit.
            Fee currentDBRecord = entity.DBSynch;

            if (currentDBRecord == null)
            {
                // First throws InvalidOperationException when no row has this Id, so Modify cannot
                // be used to insert a new Fee.
                currentDBRecord = _dbContext.Fees.Include("FeeDisbursements").First(t => t.Id == entity.Id);
            }
            else if (_dbContext.Fees.Local.Any(e => e.Id == entity.Id) == false)
            {
                //current DB Copy is not null, the record has already been queried  //so do not search it again loading it enfinitum
                //The record was not loaded by the ORM but has been loaded from the db sinceentity.DBSynch is not null
                //so we just have to attach it to the data context
               
                _dbContext.Fees.Attach(currentDBRecord);

            }
            else
            {
                // Record has been loaded into memory so we can search it in the ORM
                currentDBRecord = _dbContext.Fees.Include("FeeDisbursements").First(t => t.Id == entity.Id);
            }

            // When ReallyDirty has a value it overrides Dirty. For example, ReallyDirty null with
            // Dirty true updates the record, ReallyDirty false with Dirty true skips it, and
            // ReallyDirty true updates it whatever Dirty says. When the record is skipped, its
            // children are still processed below.
            if (!entity.ReallyDirty.HasValue && entity.Dirty || entity.ReallyDirty.HasValue && entity.ReallyDirty.Value == true)
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();

                // Create fields are filled only while they still hold defaults, so an entity that
                // came back without them keeps a valid creation stamp.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }

                if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }

                entity.Dirty = false; //this does not get mapped

                // ObjectContext.GetObjectType unwraps an Entity Framework proxy type to the mapped
                // entity type, so the audit switch and the TableName use the entity name and not
                // the proxy class name.
                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    // NewValue serializes the caller's entity, and OldValue serializes DBSynch
                    // when it is present and otherwise the record just loaded, before SetValues
                    // below overwrites that record.
                    Domain.Entities.Audit audit = new Domain.Entities.Audit
                    {
                        TableId = entity.Id, 
                        TableName =  ObjectContext.GetObjectType(entity.GetType()).Name, 
                        Action = "Modified", 
                        CreateByUserId = _loggedinUserId, 
                        CreateDate = currentTime, 
                        ModifyByUserId = _loggedinUserId,
                        ModifyDate = currentTime,
                        NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType())),
                        OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? currentDBRecord, ObjectContext.GetObjectType((entity.DBSynch ?? currentDBRecord).GetType()).Name, TypeAccessor.Create((entity.DBSynch ?? currentDBRecord).GetType()))
                    };

                    _dbContext.Audits.Add(audit);
                }

                // SetValues copies the scalar properties of entity onto the tracked record, so
                // only properties whose values differ are marked modified. Navigation collections
                // are not copied; the child loop below handles them.
                _dbContext.Entry(currentDBRecord).CurrentValues.SetValues(entity);
            }          

            // When SkipSaveFeeDisbursements is true, the children in the database are left
            // untouched, even if entity.FeeDisbursements differs from them.
            if (entity.SkipSaveFeeDisbursements == false)
            {

                // Taking a list snapshot means the loop does not enumerate the navigation
                // collection while children are removed from it or added to it. The snapshot also
                // tells the add loop which Ids already existed.
                var _toDeleteFeeDisbursements = currentDBRecord.FeeDisbursements.ToList();
                foreach (var FeeDisbursementInDB in _toDeleteFeeDisbursements)
                {
                    // SingleOrDefault throws InvalidOperationException if entity holds two
                    // children with this Id.
                    var _feeDisbursement = entity.FeeDisbursements.SingleOrDefault(i => i.Id == FeeDisbursementInDB.Id);
                    if (_feeDisbursement != null)
                    {
                        // A matched child is written back only under the same
                        // ReallyDirty-over-Dirty rule that applies to the parent.
                        if( (_feeDisbursement.ReallyDirty == null && _feeDisbursement.Dirty == false) || (_feeDisbursement.ReallyDirty != null && _feeDisbursement.ReallyDirty.Value == false ))
                            continue;
                        
                         _feeDisbursement.ModifyByUserId = _loggedinUserId;
                        _feeDisbursement.ModifyDate = currentTime;

                        if (_feeDisbursement.CreateDate == DateTime.MinValue)
                        {
                            _feeDisbursement.CreateDate = _feeDisbursement.ModifyDate.Value;
                        }

                        if (_feeDisbursement.CreateByUserId == 0)
                        {
                            _feeDisbursement.CreateByUserId = _feeDisbursement.ModifyByUserId.Value;
                        }

                        _feeDisbursement.Dirty = false; //this does not get mapped

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(_feeDisbursement.GetType()).Name))
                        {
                            Domain.Entities.Audit audit = new Domain.Entities.Audit
                            {
                                TableId = _feeDisbursement.Id,
                                TableName = ObjectContext.GetObjectType(_feeDisbursement.GetType()).Name,
                                Action = "Modified",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentTime,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentTime,
                                NewValue = FastSerialize.SerializeObject(_feeDisbursement, ObjectContext.GetObjectType(_feeDisbursement.GetType()).Name, TypeAccessor.Create(_feeDisbursement.GetType())),
                                OldValue = FastSerialize.SerializeObject(FeeDisbursementInDB, ObjectContext.GetObjectType(FeeDisbursementInDB.GetType()).Name, TypeAccessor.Create(FeeDisbursementInDB.GetType()))
                            };

                            _dbContext.Audits.Add(audit);
                        }

                        // The database child takes the caller's scalar values, and the audit
                        // OldValue above was serialized before this overwrite.
                        _dbContext.Entry(FeeDisbursementInDB).CurrentValues.SetValues(_feeDisbursement);
                    }
                    else if (entity.PreventChildDeletes == false)
                    {
                        // A database child missing from entity.FeeDisbursements is removed and
                        // audited as Deleted, unless PreventChildDeletes is true, in which case it
                        // stays as it is.
                        _dbContext.FeeDisbursements.Remove(FeeDisbursementInDB);

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(FeeDisbursementInDB.GetType()).Name))
                        {
                            Domain.Entities.Audit audit = new Domain.Entities.Audit
                            {
                                TableId = FeeDisbursementInDB.Id,
                                TableName = ObjectContext.GetObjectType(FeeDisbursementInDB.GetType()).Name,
                                Action = "Deleted",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentTime,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentTime,
                                OldValue = FastSerialize.SerializeObject(FeeDisbursementInDB, ObjectContext.GetObjectType(FeeDisbursementInDB.GetType()).Name, TypeAccessor.Create(FeeDisbursementInDB.GetType()))
                            };

                            _dbContext.Audits.Add(audit);
                        }

                    }
                }

                foreach (var FeeDisbursement in entity.FeeDisbursements)
                {
                    // A child counts as new when its Id matches no row in the snapshot. For
                    // example, an entity with children of Id 5 and Id 0, against database rows 5
                    // and 7, adds only the Id 0 child.
                    var dbCopyFeeDisbursement = _toDeleteFeeDisbursements.Any(i => i.Id == FeeDisbursement.Id);

                    if (!dbCopyFeeDisbursement)
                    {

                        FeeDisbursement.ModifyByUserId = _loggedinUserId;
                        FeeDisbursement.ModifyDate = currentTime;
                        // Unlike an updated child, a new child always gets fresh create fields,
                        // and any values it already carried are overwritten.
                        FeeDisbursement.CreateDate = FeeDisbursement.ModifyDate.Value;
                        FeeDisbursement.CreateByUserId = FeeDisbursement.ModifyByUserId.Value;

                        FeeDisbursement.Dirty = false; //this does not get mapped

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(FeeDisbursement.GetType()).Name))
                        {
                            Domain.Entities.Audit audit = new Domain.Entities.Audit
                            {
                                NeedToSave = FeeDisbursement,
                                TableId = FeeDisbursement.Id,
                                TableName = ObjectContext.GetObjectType(FeeDisbursement.GetType()).Name,
                                Action = "Added",
                                CreateByUserId = _loggedinUserId,
                                CreateDate = currentTime,
                                ModifyByUserId = _loggedinUserId,
                                ModifyDate = currentTime,
                                NewValue = FastSerialize.SerializeObject(FeeDisbursement, ObjectContext.GetObjectType(FeeDisbursement.GetType()).Name, TypeAccessor.Create(FeeDisbursement.GetType()))
                            };

                            // Audits for added rows go into NeedToSaveAudits with a reference to
                            // the row in NeedToSave, whereas Modified and Deleted audits go
                            // straight into Audits.
                            _dbContext.NeedToSaveAudits.Add(audit);
                        }

                        // Adding the child to the tracked parent's collection is what makes the
                        // context insert it.
                        currentDBRecord.FeeDisbursements.Add(FeeDisbursement);
                    }

                 

                }
            }

		}
		public void Delete(Fee entity)
		{ 
			 // First throws when the Id is missing, and the Include loads the children together
			 // with the Fee that is being removed.
			 Fee currentDBRecord = _dbContext.Fees.Include("FeeDisbursements").First(t => t.Id == entity.Id);
			_dbContext.Fees.Remove(currentDBRecord); 
			//Audit
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
			{
			    DateTime currentTime = _dbContext.GetCurrentDateTime();
			    // Only the parent Fee is audited here, and OldValue serializes the entity the
			    // caller passed in, not the record loaded from the database.
			    Domain.Entities.Audit audit = new Domain.Entities.Audit
				{
										TableId = entity.Id, 
					TableName =  ObjectContext.GetObjectType(entity.GetType()).Name, 
					Action = "Deleted", 
					CreateByUserId=_loggedinUserId,
					CreateDate= currentTime,
					ModifyByUserId= _loggedinUserId,
					ModifyDate= currentTime,
					OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
				};
		
				_dbContext.Audits.Add(audit);
			}
		}
		// Add entity into saving basket
		public  void Add(Fee entity)
		{
            // A single timestamp is used for the Fee, its children and all their audit rows, so
            // every row added together carries the same time.
            DateTime currentTime = _dbContext.GetCurrentDateTime();

			entity.CreateByUserId=_loggedinUserId;
			entity.CreateDate= currentTime;
			entity.ModifyByUserId=_loggedinUserId;
			entity.ModifyDate=entity.CreateDate;
			entity.Dirty = false;
			 
			// Each child is stamped and its audit staged before the parent is added to the
			// context. Existing create values on a child are overwritten.
			foreach(var obj in entity.FeeDisbursements)
			{
				obj.ModifyByUserId=_loggedinUserId;
				obj.ModifyDate= currentTime;
				obj.CreateDate=obj.ModifyDate.Value;
				obj.CreateByUserId=obj.ModifyByUserId.Value;
				obj.Dirty = false;
				if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(obj.GetType()).Name))
				{
				var audit = new Domain.Entities.Audit
				{
					NeedToSave=obj
					,TableId = obj.Id, TableName = ObjectContext.GetObjectType(obj.GetType()).Name, Action = "Added"
					, ModifyDate=currentTime
					, ModifyByUserId=_loggedinUserId
					, CreateDate=currentTime
					, CreateByUserId=_loggedinUserId
					, NewValue = FastSerialize.SerializeObject(obj, ObjectContext.GetObjectType(obj.GetType()).Name, TypeAccessor.Create(obj.GetType()))
				   
				};
				_dbContext.NeedToSaveAudits.Add(audit);
				}
			}
            
			// Adding the parent also brings its FeeDisbursements into the context, under Entity
			// Framework's graph add.
			_dbContext.Fees.Add(entity);
			if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
			{
					var audit = new Domain.Entities.Audit
					{
						NeedToSave=entity
						, TableId = entity.Id, TableName = ObjectContext.GetObjectType(entity.GetType()).Name, Action = "Added"
						, ModifyDate=currentTime
						, ModifyByUserId=_loggedinUserId
						, CreateDate=currentTime
						, CreateByUserId=_loggedinUserId
						, NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()))
					};
					_dbContext.NeedToSaveAudits.Add(audit);
			}
            
		
		}
		public Fee ById(long Id)
		{
			// Returns null when no row matches, without throwing, unlike Modify and Delete.
			Fee _record = _dbContext.Fees.Include("FeeDisbursements").FirstOrDefault(t => t.Id == Id);
            if (_record != null)
                _record.Dirty = false;
            else
                return null;

				foreach(var child in _record.FeeDisbursements)
			    {
					child.Dirty = false;
			    }

            // Called after the Dirty flags are cleared, so that a later Modify can compare against
            // this loaded state.
            _record.UpdateDBCopy();

			return _record;
		}
		public Fee ByIdWithNoLock(long id)
		{
			// The lookup runs inside a transaction scope opened at ReadUncommitted isolation, so
			// it can read rows that other transactions have not yet committed. An exception is
			// rethrown after the rollback call.
			TransactionScope scope = _dbContext.BeginTransaction( System.Transactions.IsolationLevel.ReadUncommitted);
			try
			{
				return ById(id);
			}
			catch(Exception )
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
