/*
 * Maps public.user_actions: an int-keyed row holding an actions string of up to 8000 characters
 * and a crc, with no navigation properties.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.user_actions")]
    public partial class user_actions
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_user_action { get; set; }

        [StringLength(8000)]
        public string actions { get; set; }

        public Nullable<short> crc { get; set; }
    }
}
