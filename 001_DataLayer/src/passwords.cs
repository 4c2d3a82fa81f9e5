/*
 * Maps public.passwords rows, each owned by one user through key_user. The stored text is capped
 * at 64 characters, with an optional attempt counter and date.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.passwords")]
    public partial class passwords
    {
        /// <summary>
        /// The application supplies this key; the database does not generate it.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_password { get; set; }

        public int key_user { get; set; }

        [StringLength(64)]
        public string text { get; set; }

        public Nullable<short> nb_connect_attempt { get; set; }

        public Nullable<System.DateTime> date { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual users users { get; set; }
    }
}
