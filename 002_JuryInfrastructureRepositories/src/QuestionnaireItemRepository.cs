/*
 * Mirrors the other repositories for QuestionnaireItem: reads, adds, changes and deletes go
 * through one shared EF context, and each change also queues an Audit row when NeedToAuditTable
 * approves the entity's table name. Init supplies the user id for create, modify and audit stamps
 * and has to come before any write. ById clears Dirty and calls UpdateDBCopy on what it finds;
 * Modify later treats DBSynch as either the object to attach or only the source of old audit
 * values. Saving is left to the caller through the UnitofWork property, which returns the same
 * context.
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
  public class QuestionnaireItemRepository : IQuestionnaireItemRepository
  {
    /// <summary>
    /// Context shared by every query, tracked change and audit row of this repository.
    /// </summary>
    private IDBContext _dbContext;
    /// <summary>
    /// Defaults to 0, so writes before Init stamp user id 0.
    /// </summary>
    private long _loggedinUserId;

    public QuestionnaireItemRepository(IDBContext dbContext)
    {
      _dbContext = dbContext;
    }

    #region IRepository< QuestionnaireItem > Members

    public IUnitofWork UnitofWork { get { return _dbContext; } }

    public void Init(long loggedinUserId)
    {
      _loggedinUserId = loggedinUserId;
    }

    public DateTime GetCurrentDateTime()
    {
      return _dbContext.GetCurrentDateTime();
    }

    public List<QuestionnaireItem> GetAll()
    {
      // Materializes every row; clearing Dirty makes later Modify calls skip rows nobody has
      // touched.
      List<QuestionnaireItem> lst = _dbContext.QuestionnaireItems.ToList();
      foreach (QuestionnaireItem rec in lst)
      {
        rec.Dirty = false;
      }
      return lst;
    }

    public void Modify(QuestionnaireItem entity)
    {
      DateTime currDate = _dbContext.GetCurrentDateTime();

      // DBSynch is the snapshot of the record as last read; when it is null the current row is
      // queried by Id, and First throws if none exists.
      QuestionnaireItem orig = entity.DBSynch;
      if (orig == null)
      {
        // Fetch orignal
        orig = _dbContext.QuestionnaireItems.First(t => t.Id == entity.Id);
      }
      else if (!_dbContext.QuestionnaireItems.Local.Any(e => e.Id == entity.Id))
      {
        // No instance with this Id is tracked, so the snapshot itself becomes the tracked original
        // that SetValues updates.
        _dbContext.QuestionnaireItems.Attach(orig);
      }
      else
      {
        // A tracked instance already exists, so that instance receives the new values and the
        // snapshot only supplies the old values for the audit.
        orig = _dbContext.QuestionnaireItems.First(t => t.Id == entity.Id);
      }


      // An explicit ReallyDirty value decides alone; only when it is null does Dirty decide, so
      // Dirty true with ReallyDirty false writes nothing.
      if ((!entity.ReallyDirty.HasValue) && (entity.Dirty) || (entity.ReallyDirty.HasValue) && (entity.ReallyDirty.Value))
      {
        entity.ModifyByUserId = _loggedinUserId;
        entity.ModifyDate = _dbContext.GetCurrentDateTime();

        // Backfills missing create stamps; e.g. CreateByUserId 0 becomes the current
        // ModifyByUserId, which itself is 0 if Init never ran.
        if (entity.CreateDate == DateTime.MinValue) entity.CreateDate = entity.ModifyDate.Value;
        if (entity.CreateByUserId == 0) entity.CreateByUserId = entity.ModifyByUserId.Value;

        // Cleared before the values are copied, so the tracked instance also ends up with Dirty
        // false.
        entity.Dirty = false;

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
          // Read before SetValues below, so orig still shows the values before the change.
          QuestionnaireItem oldValues = entity.DBSynch ?? orig;
          newAudit.OldValue = FastSerialize.SerializeObject(oldValues, ObjectContext.GetObjectType(oldValues.GetType()).Name, TypeAccessor.Create(oldValues.GetType()));
          _dbContext.Audits.Add(newAudit);
        }

        // Writes the new values into the tracked instance; the audit and the change are only
        // queued until the context is saved.
        _dbContext.Entry(orig).CurrentValues.SetValues(entity);
      }
    }

    public void Delete(QuestionnaireItem entity)
    {
      // Fetch orignal
      QuestionnaireItem orig = _dbContext.QuestionnaireItems.First(t => t.Id == entity.Id);

      // The instance loaded by Id is removed, while the audit below serializes the object the
      // caller passed.
      _dbContext.QuestionnaireItems.Remove(orig);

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
        newAudit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create(entity.GetType()));

        _dbContext.Audits.Add(newAudit);
      }
    }

    public void Add(QuestionnaireItem entity)
    {
      DateTime currDate = _dbContext.GetCurrentDateTime();

      entity.CreateByUserId = _loggedinUserId;
      entity.CreateDate = currDate;
      entity.ModifyByUserId = _loggedinUserId;
      entity.ModifyDate = (entity.CreateDate);
      entity.Dirty = false;

      // The new entity is tracked for insert with its create and modify stamps already equal.
      _dbContext.QuestionnaireItems.Add(entity);

      if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
      {
        Audit newAudit = new Audit();
        // This audit keeps a reference to the new entity and goes to NeedToSaveAudits, not Audits,
        // with TableId read before the insert is saved.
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

    public QuestionnaireItem ById(long Id)
    {
      // FirstOrDefault gives null for an unknown Id, which is returned without touching anything.
      QuestionnaireItem rec = _dbContext.QuestionnaireItems.FirstOrDefault(t => t.Id == Id);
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

    public QuestionnaireItem ByIdWithNoLock(long id)
    {
      // Wraps ById in a read-uncommitted scope; on an exception the scope is rolled back and the
      // exception rethrown, and CommitTransaction is always called in finally.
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
