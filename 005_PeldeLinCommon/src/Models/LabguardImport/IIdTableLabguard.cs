/*
 * Marks a model that carries a settable integer IdTableLabguard identifier.
 */
namespace PeldeLin.Common.Models.LabguardImport
{
    public interface IIdTableLabguard
    {
        int IdTableLabguard { get; set; }
    }
}
