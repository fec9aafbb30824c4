/*
 * Keeps PoolType rows in step with the database through a shared EF context, and adds an Audit row
 * for each add, change or delete when the context says the table is audited. Init must run first,
 * because every user stamp and audit row takes the id it stores, which is otherwise 0. Reads clear
 * Dirty, and ById also calls UpdateDBCopy, while Modify uses the DBSynch snapshot, when present,
 * as the tracked original and as the audit's old value. No method here calls a save, so changes
 * stay in the context reached through UnitofWork.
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
  public class PoolTypeRepository : IPoolTypeRepository
  {
    private IDBContext _dbContext;
    /// <summary>
    /// User id stamped on records and audit rows; it stays 0 until Init is called.
    /// </summary>
    private long _loggedinUserId;

    public PoolTypeRepository(IDBContext dbContext)
    {
      _dbContext = dbContext;
    }

    #region IRepository< PoolType > Members

    public IUnitofWork UnitofWork { get { return _dbContext; } }

    public void Init(long loggedinUserId)
    {
      _loggedinUserId = loggedinUserId;
    }

    public DateTime GetCurrentDateTime()
    {
      return _dbContext.GetCurrentDateTime();
    }

    public List<PoolType> GetAll()
    {
      // Loads the whole table and clears Dirty on each row so freshly loaded rows count as
      // unchanged; an empty table gives an empty list.
      List<PoolType> lst = _dbContext.PoolTypes.ToList();
      foreach (PoolType rec in lst)
      {
        rec.Dirty = false;
      }
      return lst;
    }

    public void Modify(PoolType entity)
    {
      DateTime currDate = _dbContext.GetCurrentDateTime();

      // Picks the tracked instance that receives the new values: with no snapshot it is loaded by
      // Id (First throws if the row is gone), a snapshot whose Id is not tracked yet is attached
      // and used, and otherwise the tracked instance is taken, since attaching a second object
      // with the same key would fail.
      PoolType orig = entity.DBSynch;
      if (orig == null)
      {
        // Fetch orignal
        orig = _dbContext.PoolTypes.First(t => t.Id == entity.Id);
      }
      else if (!_dbContext.PoolTypes.Local.Any(e => e.Id == entity.Id))
      {
        _dbContext.PoolTypes.Attach(orig);
      }
      else
      {
        orig = _dbContext.PoolTypes.First(t => t.Id == entity.Id);
      }


      // ReallyDirty, when set, overrides Dirty: null with Dirty true writes, false with Dirty true
      // skips, and true writes whatever Dirty holds.
      if ((!entity.ReallyDirty.HasValue) && (entity.Dirty) || (entity.ReallyDirty.HasValue) && (entity.ReallyDirty.Value))
      {
        entity.ModifyByUserId = _loggedinUserId;
        entity.ModifyDate = _dbContext.GetCurrentDateTime();

        // Fills create stamps left unset, e.g. a record whose CreateDate is DateTime.MinValue gets
        // the new ModifyDate as its CreateDate.
        if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = entity.ModifyDate.Value;
        if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;

        entity.Dirty = false;

        // GetObjectType maps an EF proxy type to its entity type, so the table name checked and
        // stored is the entity's own.
        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
        {
          Audit newAudit = new Audit();
          newAudit.TableId = entity.Id;
          newAudit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
          newAudit.Action = "Modified";
          newAudit.CreateByUserId = _loggedinUserId;
          newAudit.CreateDate = currDate;
          newAudit.ModifyByUserId = _loggedinUserId;
          newAudit.ModifyDate = currDate;
          newAudit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));
          // Old values come from the snapshot when present, otherwise from orig, which still holds
          // the loaded values because SetValues has not run yet.
          PoolType old = entity.DBSynch ?? orig;
          newAudit.OldValue = FastSerialize.SerializeObject(old, ObjectContext.GetObjectType(old.GetType()).Name, TypeAccessor.Create(old.GetType()));
          _dbContext.Audits.Add(newAudit);
        }

        // Copies the entity's property values onto the tracked instance so the context records the
        // changed columns; it runs after the audit so orig is read before being overwritten.
        _dbContext.Entry(orig).CurrentValues.SetValues(entity);
      }
    }

    public void Delete(PoolType entity)
    {
      // Fetch orignal
      PoolType orig = _dbContext.PoolTypes.First(t => t.Id == entity.Id);

      // Removes the tracked instance, not the passed object; First above throws when no row has
      // that Id, before any audit is built.
      _dbContext.PoolTypes.Remove(orig);

      if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
      {
        Audit newAudit = new Audit();
        newAudit.TableId = entity.Id;
        newAudit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
        newAudit.Action = "Deleted";
        DateTime currDate = _dbContext.GetCurrentDateTime();
        newAudit.CreateByUserId = _loggedinUserId;
        newAudit.CreateDate = currDate;
        newAudit.ModifyByUserId = _loggedinUserId;
        newAudit.ModifyDate = currDate;
        // A delete audit holds only the old value, serialized from the passed entity.
        newAudit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

        _dbContext.Audits.Add(newAudit);
      }
    }

    public void Add(PoolType entity)
    {
      DateTime currDate = _dbContext.GetCurrentDateTime();

      entity.CreateByUserId = _loggedinUserId;
      entity.CreateDate = currDate;
      entity.ModifyByUserId = _loggedinUserId;
      entity.ModifyDate = (entity.CreateDate);
      entity.Dirty = false;

      // Stamps are set before the entity enters the context, so they are part of the insert.
      _dbContext.PoolTypes.Add(entity);

      if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
      {
        Audit newAudit = new Audit();
        // Unlike Modify and Delete, this audit carries the entity in NeedToSave and goes to
        // NeedToSaveAudits; TableId is the Id the entity holds before it is saved.
        newAudit.NeedToSave = entity;
        newAudit.TableId = entity.Id;
        newAudit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
        newAudit.Action = "Added";
        newAudit.CreateByUserId = _loggedinUserId;
        newAudit.CreateDate = currDate;
        newAudit.ModifyByUserId = _loggedinUserId;
        newAudit.ModifyDate = currDate;
        newAudit.NewValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

        _dbContext.NeedToSaveAudits.Add(newAudit);
      }
    }

    #endregion

    public PoolType ById(long Id)
    {
      // Returns null when no row matches; a found record has Dirty cleared and then UpdateDBCopy
      // called on it.
      PoolType rec = _dbContext.PoolTypes.FirstOrDefault(t => t.Id == Id);
      if (rec != null)
      {
        rec.Dirty = false;
      }
      else
      {
        return null;
      }

      rec.UpdateDBCopy();
      return rec;
    }

    public PoolType ByIdWithNoLock(long id)
    {
      // Runs ById inside a read-uncommitted transaction scope; an exception rolls the scope back
      // and is rethrown, and the finally block calls CommitTransaction.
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
