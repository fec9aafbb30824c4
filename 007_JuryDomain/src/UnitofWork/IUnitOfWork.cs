/*
 * Declares the unit of work contract, whose single member Save takes no arguments and returns
 * nothing.
 */
namespace Jury.Domain.UnitofWork
{
    public interface IUnitofWork
    {
        void Save();
    }
}
