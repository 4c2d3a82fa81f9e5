/*
 * Maps public.to_replicate: a long-keyed row naming a table, with an action of up to 16
 * characters, a values string of up to 8000 characters and a date. Its columns match replicated.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.to_replicate")]
    public partial class to_replicate
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id_to_replicate { get; set; }

        [StringLength(32)]
        public string table_name { get; set; }

        [StringLength(8000)]
        public string values { get; set; }

        [StringLength(16)]
        public string action { get; set; }

        public Nullable<System.DateTime> date { get; set; }
    }
}
