/*
 * Delegate type for handlers that receive a share name, a file name and the file's raw bytes.
 */
namespace Jury.Domain.Repositories
{
    public delegate void SaveReportFileEventHandler(string share, string file, byte[] ba);
}
