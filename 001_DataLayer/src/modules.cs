/*
 * Maps a row of the public.modules table for Entity Framework and is the parent side of six
 * one-to-many links. Alerts, audit trails, language files, logs, watched services and sessions
 * each have a collection here, and services_watching and sessions rows point back through
 * id_module.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.modules")]
    public partial class modules
    {
        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so a new module can take
        /// children before it is saved or loaded, with no null checks.
        /// </summary>
        public modules()
        {
            this.alerts = new HashSet<alerts>();
            this.audit_trails = new HashSet<audit_trails>();
            this.language_files = new HashSet<language_files>();
            this.logs = new HashSet<logs>();
            this.services_watching = new HashSet<services_watching>();
            this.sessions = new HashSet<sessions>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_module { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(16)]
        public string version { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<alerts> alerts { get; set; }

        public virtual ICollection<audit_trails> audit_trails { get; set; }

        public virtual ICollection<language_files> language_files { get; set; }

        public virtual ICollection<logs> logs { get; set; }

        public virtual ICollection<services_watching> services_watching { get; set; }

        public virtual ICollection<sessions> sessions { get; set; }
    }
}
