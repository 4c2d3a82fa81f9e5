/*
 * Maps public.positionned_types, a lookup of kinds that objects_positions rows reference through
 * id_positionned_type; each type lists its positions in objects_positions.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.positionned_types")]
    public partial class positionned_types
    {
        public positionned_types()
        {
            this.objects_positions = new HashSet<objects_positions>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_positionned_type { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        /// <summary>
        /// is_user and is_deletable are nullable, so code reading them must decide what a missing
        /// value means instead of assuming false.
        /// </summary>
        public Nullable<bool> is_user { get; set; }

        public Nullable<bool> is_deletable { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<objects_positions> objects_positions { get; set; }
    }
}
