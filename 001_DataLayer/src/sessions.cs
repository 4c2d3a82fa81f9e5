/*
 * Maps public.sessions: a Guid-keyed session that joins a module, a session status and a user
 * through id_module, id_session_status and key_user, with begin, refresh and end times.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.sessions")]
    public partial class sessions
    {
        [Key]
        public System.Guid guid_session { get; set; }

        public short id_module { get; set; }

        public short id_session_status { get; set; }

        public int key_user { get; set; }

        /// <summary>
        /// All three dates are nullable, and nothing here enforces their order.
        /// </summary>
        public Nullable<System.DateTime> date_begin { get; set; }

        public Nullable<System.DateTime> date_refresh { get; set; }

        public Nullable<System.DateTime> date_end { get; set; }

        [StringLength(24)]
        public string web_session { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual modules modules { get; set; }

        public virtual sessions_status sessions_status { get; set; }

        public virtual users users { get; set; }
    }
}
