/*
 * Contract to save a byte array as a file on a share and read a file back; Init also takes a
 * service endpoint.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface IImageManagementRepository
  {
    void SaveFile(string share, string file, byte[] ba);
    byte[] GetFile(string file);
    void Init(long loggedinUserId, string serviceEndPoint);
  }
}
