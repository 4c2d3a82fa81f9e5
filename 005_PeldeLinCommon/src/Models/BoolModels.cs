/*
 * Plain data holders that pair an id, or an id and a date, with a flag.
 */
namespace PeldeLin.Common.Models
{
    public class IdAndBool
    {
        public int Id { get; set; }
        public bool Flag { get; set; }
    }

    public class IdAndDateAndBool : IdAndDate
    {
        public bool Flag { get; set; }
    }
}
