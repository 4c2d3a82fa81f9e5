/*
 * Maps public.sessions_status, a lookup of status codes with descriptions that sessions rows
 * reference by id_session_status.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.sessions_status")]
    public partial class sessions_status
    {
        public sessions_status()
        {
            this.sessions = new HashSet<sessions>();
        }

        /// <summary>
        /// The application supplies these codes, so they must match the values that sessions rows
        /// use.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_session_status { get; set; }

        [StringLength(64)]
        public string description { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<sessions> sessions { get; set; }
    }
}
