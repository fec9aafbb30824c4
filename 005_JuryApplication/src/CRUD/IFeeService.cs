/*
 * Declares the Fee service contract: list, DB-copy refreshing variants, add, modify, delete,
 * lookup by id, and per-user Init.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;

namespace Jury.Application.CRUD
{
    public interface IFeeService
    {
        List<Fee> GetAll();
        List<Fee> GetAllAndUpdateDBCopy();
        Fee ModifyAndUpdateDBCopy(Fee entity);
        Fee Modify(Fee entity);
        void Delete(Fee entity);
        Fee Add(Fee entity);
        Fee ById(long Id);
        void Init(long loggedinUserId);
    }
}
