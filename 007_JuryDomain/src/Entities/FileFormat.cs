namespace Jury.Domain.Entities
{
    /// <summary>
    /// Layouts of import files. Unknown is 0 and is the default of an unset field.
    /// </summary>
    public enum FileFormat
    {
        Unknown,
        Florida,
        FloridaAlt,
        FENRIZA,
        FloridaDeath,
        FENRIZA2,
        Florida2025,
        // The import screen's names, each for the layout its reader class handles.
        None = Unknown,
        FloridaDriverlicenseIdList = Florida,
        FloridaFileLayout = FloridaAlt,
        Standard = FENRIZA,
        FloridaDeathDoc = FloridaDeath,
        Standard2 = FENRIZA2,
        FloridaDriverlicenseIdList2025 = Florida2025
    }
}
