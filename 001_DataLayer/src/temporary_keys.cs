/*
 * Maps public.temporary_keys: a short-keyed row holding a key string of up to 32 characters and an
 * optional date, with no links to other tables.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.temporary_keys")]
    public partial class temporary_keys
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_temporary_key { get; set; }

        [StringLength(32)]
        public string key { get; set; }

        public Nullable<System.DateTime> date { get; set; }

        public Nullable<short> crc { get; set; }
    }
}
