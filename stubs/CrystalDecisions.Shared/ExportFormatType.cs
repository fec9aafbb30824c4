// Stand-in for CrystalDecisions.Shared.ExportFormatType of the Crystal Reports runtime: the
// export format the callers ask for.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }
}
