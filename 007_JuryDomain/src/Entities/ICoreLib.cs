/*
 * Contract for entities with a long Id whose properties can be read as text and set by name.
 */
namespace Jury.Domain.Entities
{
  public interface ICoreLib
  {
    string GetPropByName(string name);
    void SetPropByName(string name, object value);
    long Id { get; set; }
  }
}
