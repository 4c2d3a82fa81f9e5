
/*
 * Byte operator scopes for checklists; All is the zero default.
 */
namespace PeldeLin.Common.Enums 
{
    public enum EnumFdckChecklistOperatorType : byte
    {
        All = 0,
        SpecificUser = 1,
        SpecificGroup = 2
    }
}
