/*
 * Contract for rendering a Report query either as a stream or as bytes.
 */
using System.IO;
using Jury.Domain.Entities;

namespace Jury.Web.Models
{
    public interface IReportModel
    {
        Stream GetReportStream(Report query);
        byte[] GetReportBytes(Report query);
    }
}
