/*
 * Maps public.roles: a named role with an optional 64-bit functionalities value, referenced by
 * global_watching and users_assignments rows.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.roles")]
    public partial class roles
    {
        /// <summary>
        /// Both child collections start empty, so a new role can be assigned before it is saved.
        /// </summary>
        public roles()
        {
            this.global_watching = new HashSet<global_watching>();
            this.users_assignments = new HashSet<users_assignments>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_role { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        /// <summary>
        /// This is a nullable long, so a role with no stored value reads as null, not zero.
        /// </summary>
        public Nullable<long> functionalities { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<global_watching> global_watching { get; set; }

        public virtual ICollection<users_assignments> users_assignments { get; set; }
    }
}
