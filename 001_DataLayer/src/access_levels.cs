/*
 * Entity for one access level, whose users collection is the principal side of the required,
 * non-cascading link configured in ModelLabguard.
 */
namespace DataLayer
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("public.access_levels")]
    public class access_levels
    {
        public access_levels()
        {
            users = new HashSet<users>();
        }

        /// <summary>
        /// Not generated by the database, so callers set the id before inserting.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_access_level { get; set; }

        [StringLength(32)]
        public string description { get; set; }

        public long? functionalities { get; set; }

        public short? crc { get; set; }

        public virtual ICollection<users> users { get; set; }
    }
}
