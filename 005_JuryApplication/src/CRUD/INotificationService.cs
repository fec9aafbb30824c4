/*
 * Declares the Notification service contract: GetAll, GetAllAndUpdateDBCopy, Modify,
 * ModifyAndUpdateDBCopy, Add, Delete, ById, and Init receiving the logged-in user id.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface INotificationService
    {
        List<Notification> GetAll();
        List<Notification> GetAllAndUpdateDBCopy();
        Notification ModifyAndUpdateDBCopy(Notification entity);
        Notification Modify(Notification entity);
        void Delete(Notification entity);
        Notification Add(Notification entity);
        Notification ById(long Id);
        void Init(long loggedinUserId);
    }
}
