/*
 * Maps public.users_assignments: a required role with an optional group, an optional key_user and
 * an id_ldap string of up to 8000 characters.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.users_assignments")]
    public partial class users_assignments
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_user_assignment { get; set; }

        public Nullable<int> id_group { get; set; }

        public short id_role { get; set; }

        /// <summary>
        /// key_user has no users navigation here, unlike id_group and id_role.
        /// </summary>
        public Nullable<int> key_user { get; set; }

        [StringLength(8000)]
        public string id_ldap { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual groups groups { get; set; }

        public virtual roles roles { get; set; }
    }
}
