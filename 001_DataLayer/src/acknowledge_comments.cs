/*
 * Entity for one acknowledge comment, linked to alerts and alt_configs through two collections
 * that start empty on a new instance.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("public.acknowledge_comments")]
    public class acknowledge_comments
    {
        public acknowledge_comments()
        {
            alerts = new HashSet<alerts>();
            alt_configs = new HashSet<alt_configs>();
        }

        /// <summary>
        /// The key is key_acknowledge_comment, not id_acknowledge_comment, and the caller must
        /// assign it before insert because the database does not generate it.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int key_acknowledge_comment { get; set; }

        public int id_acknowledge_comment { get; set; }

        [StringLength(128)]
        public string text { get; set; }

        public bool? is_maintenance { get; set; }

        public bool? valid { get; set; }

        public DateTime? date_modif { get; set; }

        public short? crc { get; set; }

        public virtual ICollection<alerts> alerts { get; set; }

        public virtual ICollection<alt_configs> alt_configs { get; set; }
    }
}
