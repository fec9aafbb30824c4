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
        Florida2025
    }
}
