/*
 * Maps public.user_chains: a row tying one user (key_user) to an optional team and an optional
 * id_parent_user, with a media string of up to 8000 characters.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.user_chains")]
    public partial class user_chains
    {
        /// <summary>
        /// Only the self-referencing user_chains1 set is created here. teams, users and
        /// user_chains2 are single references that stay null until they are set or loaded.
        /// </summary>
        public user_chains()
        {
            user_chains1 = new HashSet<user_chains>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_user_chain { get; set; }

        public Nullable<int> id_team { get; set; }

        public Nullable<int> id_parent_user { get; set; }

        public int key_user { get; set; }

        [StringLength(8000)]
        public string media { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual teams teams { get; set; }

        public virtual ICollection<user_chains> user_chains1 { get; set; }

        public virtual user_chains user_chains2 { get; set; }

        public virtual users users { get; set; }
    }
}
