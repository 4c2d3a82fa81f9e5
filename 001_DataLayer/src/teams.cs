/*
 * Maps public.teams: a named team owning duties and user_chains rows; user_chains rows link back
 * through their nullable id_team.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.teams")]
    public partial class teams
    {
        /// <summary>
        /// Both collections start empty, so a new team never yields null sets.
        /// </summary>
        public teams()
        {
            this.duties = new HashSet<duties>();
            this.user_chains = new HashSet<user_chains>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_team { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<duties> duties { get; set; }

        public virtual ICollection<user_chains> user_chains { get; set; }
    }
}
