/*
 * Holds two integer ids; no relation between them is enforced.
 */
namespace PeldeLin.Common.Models
{
    public class Id1AndId2
    {
        public int Id1 { get; set; }
        public int Id2 { get; set; }
    }
}
