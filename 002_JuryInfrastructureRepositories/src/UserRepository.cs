/*
 * Loads, adds, changes and deletes users together with their preferences through a shared database
 * context, stamping who changed each row and when, and queuing an audit entry for each change when
 * the context says that table is audited. Reads clear the Dirty flags, so later edits can be told
 * apart from loaded state. Modify brings the stored user into the context, copies changed scalar
 * values onto it, and then syncs the preference collection: it updates matches, removes missing
 * items and adds new ones. Nothing is written until the caller saves through UnitofWork, and Init
 * must run first so the stamps carry the right user id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Transactions;
using System.Runtime.ExceptionServices;
using Jury.Infrastructure.CrossCutting.Utilities.FastMember;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Metadata.Edm;
using Jury.Domain.UnitofWork;


namespace Jury.Infrastructure.Repositories
{
    /// <summary>
    /// Repository for User rows and their UserPreferences children, built over one IDBContext that
    /// also serves as the unit of work.
    /// </summary>
    public class UserRepository : IUserRepository
    {
        IDBContext _dbContext;
        /// <summary>
        /// Id stamped into the create and modify fields and into audits; it stays 0 until Init is
        /// called.
        /// </summary>
        long _loggedinUserId;
        

        public UserRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        
        /// <summary>
        /// Hands out the context itself, so saving through this unit of work commits every change
        /// and audit that the repository methods queued on it.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        public void Init(long loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }

        public DateTime GetCurrentDateTime()
        {
            return _dbContext.GetCurrentDateTime();
        }

        public List<User> GetAll()
        {
            // Include loads each user's preferences in the same query, so the loop below can reset
            // their flags without further lazy loads.
            var returnData = _dbContext.Users.Include("UserPreferences").ToList();
            
            foreach (var item in returnData)
            {
                // Freshly loaded rows count as unchanged; unlike ById, no UpdateDBCopy call is
                // made here.
                item.Dirty = false;
                
                foreach (var UserPreference in item.UserPreferences)
                {
                    UserPreference.Dirty = false;
                }
            }

            return returnData;
        }

        public void Modify(User entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();


            // Picks the tracked instance to update: it loads it when no copy is carried, attaches
            // the carried copy when the context doesn't track this Id yet, and re-queries when it
            // does, because attaching a second instance with a key already tracked makes Entity
            // Framework throw.
            User UserInDB = entity.DBSynch;
            
            if (UserInDB is null)
            {
                // First throws InvalidOperationException when no user has this Id.
                UserInDB = _dbContext.Users.Include("UserPreferences").First(t=>t.Id == entity.Id);
            }
            else if (!_dbContext.Users.Local.Any(e => e.Id == entity.Id))
            {
                _dbContext.Users.Attach(UserInDB);
            }
            else
            {
                UserInDB = _dbContext.Users.Include("UserPreferences").First(t => t.Id == entity.Id);
            }
                

            // ReallyDirty, when set, overrides Dirty. For example, ReallyDirty=false with
            // Dirty=true skips the update, ReallyDirty=null with Dirty=true runs it, and
            // ReallyDirty=true runs it whatever Dirty holds.
            if ((!entity.ReallyDirty.HasValue && entity.Dirty) || (entity.ReallyDirty.HasValue && entity.ReallyDirty.Value)) 
            {
                entity.ModifyByUserId = _loggedinUserId;
                entity.ModifyDate = _dbContext.GetCurrentDateTime();
                // MinValue and, below, 0 mark fields that were never filled, so a user without
                // them gets its creation stamp from this modification.
                if (entity.CreateDate == DateTime.MinValue)
                {
                    entity.CreateDate = entity.ModifyDate.Value;
                }
                
                 if (entity.CreateByUserId == 0)
                {
                    entity.CreateByUserId = entity.ModifyByUserId.Value;
                }
                
                entity.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
                {
                    Audit audit = new Audit();
                    audit.TableId = entity.Id;
                    audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                    audit.Action = "Modified";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = currentDateTime;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = currentDateTime;
                    audit.NewValue = FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create((entity.GetType())));
                    // The old value is the carried copy when there is one, and otherwise the row
                    // just loaded, which still holds the stored values because SetValues runs only
                    // afterwards.
                    audit.OldValue = FastSerialize.SerializeObject(entity.DBSynch ?? UserInDB, ObjectContext.GetObjectType(UserInDB.GetType()).Name, TypeAccessor.Create((UserInDB.GetType())));
                    _dbContext.Audits.Add(audit);
                }

                // SetValues copies only scalar properties onto the tracked row, so preferences
                // must be synced by hand below.
                _dbContext.Entry(UserInDB).CurrentValues.SetValues(entity);
            }




            // Set by the caller to leave stored preferences as they are, neither updated nor
            // deleted nor added.
            if (!entity.SkipSaveUserPreferences)
            {
                // Copied to a list so the loop can remove preferences from the context without
                // walking the live navigation collection.
                var originalUserPreferences = UserInDB.UserPreferences.ToList();

                foreach(var UserPreferenceInDB in originalUserPreferences)
                {
                    
                    // SingleOrDefault throws if the incoming collection holds more than one
                    // preference with this Id.
                    var UserPreference = entity.UserPreferences.SingleOrDefault(i => i.Id == UserPreferenceInDB.Id);

                    if (UserPreference != null)
                    {
                        // Same rule as for the user, written another way: if ReallyDirty has a
                        // value that value decides, otherwise Dirty decides.
                        if ((UserPreference.ReallyDirty.HasValue || UserPreference.Dirty) && (!UserPreference.ReallyDirty.HasValue || UserPreference.ReallyDirty.Value)) 
                        {
                            UserPreference.ModifyByUserId = _loggedinUserId;
                            UserPreference.ModifyDate = currentDateTime;
                            if (UserPreference.CreateDate == DateTime.MinValue)
                            {
                                UserPreference.CreateDate = UserPreference.ModifyDate.Value;
                            }
                            if (UserPreference.CreateByUserId == 0)
                            {
                                UserPreference.CreateByUserId = UserPreference.ModifyByUserId.Value;
                            }

                            UserPreference.Dirty = false;

                            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(UserPreference.GetType()).Name))
                            {
                                Audit audit = new Audit();
                                audit.TableId = UserPreference.Id;
                                audit.TableName = ObjectContext.GetObjectType(UserPreference.GetType()).Name;
                                audit.Action = "Modified";
                                audit.CreateByUserId = _loggedinUserId;
                                audit.CreateDate = currentDateTime;
                                audit.ModifyByUserId = _loggedinUserId;
                                audit.ModifyDate = currentDateTime;
                                audit.NewValue = FastSerialize.SerializeObject(UserPreference,ObjectContext.GetObjectType(UserPreference.GetType()).Name, TypeAccessor.Create((UserPreference.GetType())));
                                audit.OldValue = FastSerialize.SerializeObject(UserPreferenceInDB, ObjectContext.GetObjectType(UserPreferenceInDB.GetType()).Name, TypeAccessor.Create((UserPreferenceInDB.GetType())));
                                _dbContext.Audits.Add(audit);
                            }

                            _dbContext.Entry(UserPreferenceInDB).CurrentValues.SetValues(UserPreference);
                        }
                    }
                    else if (!entity.PreventChildDeletes)
                    {

                        // A stored preference absent from the incoming collection is deleted,
                        // unless PreventChildDeletes keeps it.
                        _dbContext.UserPreferences.Remove(UserPreferenceInDB);


                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(UserPreferenceInDB.GetType()).Name))
                        {
                            Audit audit = new Audit();
                            audit.TableId = UserPreferenceInDB.Id;
                            audit.TableName = ObjectContext.GetObjectType(UserPreferenceInDB.GetType()).Name;
                            audit.Action = "Deleted";
                            audit.CreateByUserId = _loggedinUserId;
                            audit.CreateDate = currentDateTime;
                            audit.ModifyByUserId = _loggedinUserId;
                            audit.ModifyDate = currentDateTime;
                            audit.OldValue = FastSerialize.SerializeObject(UserPreferenceInDB, ObjectContext.GetObjectType(UserPreferenceInDB.GetType()).Name, TypeAccessor.Create((UserPreferenceInDB.GetType())));
                            _dbContext.Audits.Add(audit);
                        }
                    }
                }


                // Second pass: any incoming preference whose Id matches no stored one is treated
                // as new and gets full creation stamps.
                foreach (var UserPreference in entity.UserPreferences)
                {
                    if (!originalUserPreferences.Any(i => i.Id == UserPreference.Id))
                    {
                        UserPreference.ModifyByUserId = _loggedinUserId;
                        UserPreference.ModifyDate = currentDateTime;
                        UserPreference.CreateDate = UserPreference.ModifyDate.Value;
                        UserPreference.CreateByUserId = UserPreference.ModifyByUserId.Value;
                        UserPreference.Dirty = false;

                        if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(UserPreference.GetType()).Name))
                        {
                            Audit audit = new Audit();
                            // Unlike the Modified and Deleted audits, audits for added rows keep a
                            // reference to the new object and go into NeedToSaveAudits instead of
                            // Audits.
                            audit.NeedToSave = UserPreference;
                            audit.TableId = UserPreference.Id;
                            audit.TableName = ObjectContext.GetObjectType(UserPreference.GetType()).Name;
                            audit.Action = "Added";
                            audit.CreateByUserId = _loggedinUserId;
                            audit.CreateDate = currentDateTime;
                            audit.ModifyByUserId = _loggedinUserId;
                            audit.ModifyDate = currentDateTime;
                            audit.NewValue = FastSerialize.SerializeObject(UserPreference, ObjectContext.GetObjectType(UserPreference.GetType()).Name, TypeAccessor.Create((UserPreference.GetType())));
                            _dbContext.NeedToSaveAudits.Add(audit);
                        }

                        // Adding to the tracked user's collection makes the context insert the
                        // preference when it saves.
                        UserInDB.UserPreferences.Add(UserPreference);
                    }
                }
            }
        }

        public void Delete(User entity)
        {
            // The user is loaded with its preferences so they are tracked along with it; First
            // throws when the Id is unknown.
            var DBUser = _dbContext.Users.Include("UserPreferences").First(t=>t.Id == entity.Id);

            _dbContext.Users.Remove(DBUser);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit audit = new Audit();
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Deleted";
                var currentDateTime = _dbContext.GetCurrentDateTime();

                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                // The old value is serialized from the entity the caller passed in, not from the
                // row loaded above.
                audit.OldValue = FastSerialize.SerializeObject(entity, ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create((entity.GetType())));
                _dbContext.Audits.Add(audit);
            }
        }

        public void Add(User entity)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();

            // Every create and modify stamp is overwritten, so any values the caller set are
            // discarded.
            entity.CreateByUserId = _loggedinUserId;
            entity.CreateDate = currentDateTime;
            entity.ModifyByUserId = _loggedinUserId;
            entity.ModifyDate = currentDateTime;
            entity.Dirty = false;

            // Preferences are stamped and audited before the user is added, since adding the user
            // also adds the preferences it holds.
            foreach (var UserPreference in entity.UserPreferences)
            {
                UserPreference.ModifyByUserId = _loggedinUserId;
                UserPreference.ModifyDate = currentDateTime;
                UserPreference.CreateDate = UserPreference.ModifyDate.Value;
                UserPreference.CreateByUserId = UserPreference.ModifyByUserId.Value;
                UserPreference.Dirty = false;

                if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(UserPreference.GetType()).Name))
                {
                    Audit audit = new Audit();
                    audit.NeedToSave = UserPreference;
                    audit.TableId = UserPreference.Id;
                    audit.TableName = ObjectContext.GetObjectType(UserPreference.GetType()).Name;
                    audit.Action = "Added";
                    audit.CreateByUserId = _loggedinUserId;
                    audit.CreateDate = currentDateTime;
                    audit.ModifyByUserId = _loggedinUserId;
                    audit.ModifyDate = currentDateTime;
                    audit.NewValue = FastSerialize.SerializeObject(UserPreference,ObjectContext.GetObjectType(UserPreference.GetType()).Name, TypeAccessor.Create((UserPreference.GetType())));
                    _dbContext.NeedToSaveAudits.Add(audit);
                }
            }
                
            // Adding the root puts the whole graph, user and preferences, into the context to be
            // inserted.
            _dbContext.Users.Add(entity);

            if (_dbContext.NeedToAuditTable(ObjectContext.GetObjectType(entity.GetType()).Name))
            {
                Audit audit = new Audit();
                audit.NeedToSave = entity;
                audit.TableId = entity.Id;
                audit.TableName = ObjectContext.GetObjectType(entity.GetType()).Name;
                audit.Action = "Added";
                audit.CreateByUserId = _loggedinUserId;
                audit.CreateDate = currentDateTime;
                audit.ModifyByUserId = _loggedinUserId;
                audit.ModifyDate = currentDateTime;
                audit.NewValue = FastSerialize.SerializeObject(entity,ObjectContext.GetObjectType(entity.GetType()).Name, TypeAccessor.Create((entity.GetType())));
                _dbContext.NeedToSaveAudits.Add(audit);
            }
        }


        public User ById(long Id) 
        {
            // FirstOrDefault yields null for an unknown Id, and the method then returns null at
            // once.
            var User = _dbContext.Users.Include("UserPreferences").FirstOrDefault(t=>t.Id == Id);
            if (User != null)
            {

                User.Dirty = false;


            }
            else 
            {
                return null;
            }

            foreach (var UserPreference in User.UserPreferences)
            {
                UserPreference.Dirty = false;
                
            }

            // Run after the flags are cleared, so whatever copy it takes reflects the clean,
            // just-loaded state.
            User.UpdateDBCopy();
            return User;
        }
        

    /// <summary>
    /// get user by id without data being locked. Temporary solution to possible lock issues
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public User ByIdWithNoLock(long id)
    {
        // ReadUncommitted lets the read skip locks held by other transactions, so it may see rows
        // they have not committed yet.
        var scope = _dbContext.BeginTransaction(IsolationLevel.ReadUncommitted);

        try
        {
            // ById runs inside the transaction; the finally block runs after it returns or throws.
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
