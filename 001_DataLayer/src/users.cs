/*
 * Maps public.users: one user keyed by key_user, with a required first name and references to a
 * unit, status, access level and language. It also holds free-form media, preferences and
 * ldap_data strings. Seven child collections hang off it, among them passwords, sessions and
 * user_chains, which point back through key_user.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.users")]
    public partial class users
    {
        /// <summary>
        /// All seven collections start empty, so a new user can receive passwords, sessions and
        /// other children before it is saved.
        /// </summary>
        public users()
        {
            this.alerts = new HashSet<alerts>();
            this.audit_trails = new HashSet<audit_trails>();
            this.channels = new HashSet<channels>();
            this.global_watching = new HashSet<global_watching>();
            this.passwords = new HashSet<passwords>();
            this.sessions = new HashSet<sessions>();
            this.user_chains = new HashSet<user_chains>();
        }

        /// <summary>
        /// key_user, not id_user, is the primary key, and the application sets it. id_user is an
        /// ordinary column with no uniqueness declared here.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int key_user { get; set; }

        public int id_user { get; set; }

        public short id_unit { get; set; }

        public short id_user_status { get; set; }

        public short id_access_level { get; set; }

        public short id_language { get; set; }

        [StringLength(32)]
        public string login { get; set; }

        /// <summary>
        /// first_name is the only required string; login, name and marital_name may be null.
        /// </summary>
        [Required]
        [StringLength(32)]
        public string first_name { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(32)]
        public string marital_name { get; set; }

        [StringLength(8000)]
        public string media { get; set; }

        [StringLength(8000)]
        public string preferences { get; set; }

        public Nullable<System.DateTime> date_modif { get; set; }

        public bool external_account { get; set; }

        /// <summary>
        /// The column is stored as a SQL date, so any time-of-day part of the DateTime is not kept.
        /// </summary>
        [Column(TypeName = "date")]
        public Nullable<System.DateTime> birthday { get; set; }

        [StringLength(8000)]
        public string ldap_data { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual access_levels access_levels { get; set; }

        public virtual ICollection<alerts> alerts { get; set; }

        public virtual ICollection<audit_trails> audit_trails { get; set; }

        public virtual ICollection<channels> channels { get; set; }

        public virtual ICollection<global_watching> global_watching { get; set; }

        public virtual languages languages { get; set; }

        public virtual ICollection<passwords> passwords { get; set; }

        public virtual ICollection<sessions> sessions { get; set; }

        public virtual units units { get; set; }

        public virtual ICollection<user_chains> user_chains { get; set; }

        public virtual user_status user_status { get; set; }
    }
}
