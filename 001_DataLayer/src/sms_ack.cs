/*
 * Maps public.sms_ack: a Guid-keyed record that ties an alert Guid and a user key to a required
 * ack_code, with creation and send times.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.sms_ack")]
    public partial class sms_ack
    {
        [Key]
        public System.Guid guid { get; set; }

        /// <summary>
        /// There are no navigation properties, so guid_alert and key_user are plain values here.
        /// </summary>
        public System.Guid guid_alert { get; set; }

        public int key_user { get; set; }

        [Required]
        [StringLength(8000)]
        public string ack_code { get; set; }

        public Nullable<System.DateTime> send_date { get; set; }

        public Nullable<System.DateTime> creation_date { get; set; }
    }
}
