/*
 * Maps public.user_status, a lookup of status codes with descriptions that users rows reference
 * through id_user_status.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.user_status")]
    public partial class user_status
    {
        public user_status()
        {
            this.users = new HashSet<users>();
        }

        /// <summary>
        /// The application sets this key, not the database, so codes must be inserted with known
        /// values.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_user_status { get; set; }

        [StringLength(64)]
        public string description { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<users> users { get; set; }
    }
}
