namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.alerts")]
    public class alerts
    {
        public alerts()
        {
            transferts = new HashSet<transferts>();
        }

        [Key]
        public Guid guid_alert { get; set; }

        public int? key_channel { get; set; }

        public int? key_acknowledge_comment { get; set; }

        public short id_module { get; set; }

        public long id_alert_type { get; set; }

        public int? key_user { get; set; }

        public DateTime date_begin { get; set; }

        public DateTime? date_end { get; set; }

        public DateTime? date_acknowledge { get; set; }

        [StringLength(8000)]
        public string user_acknowledge_comment { get; set; }

        [StringLength(64)]
        public string object_name { get; set; }

        public bool to_be_acknowledged { get; set; }

        public short crc { get; set; }

        public virtual acknowledge_comments acknowledge_comments { get; set; }

        public virtual alerts_types alerts_types { get; set; }

        public virtual modules modules { get; set; }

        public virtual channels channels { get; set; }

        public virtual users users { get; set; }

        public virtual ICollection<transferts> transferts { get; set; }
    }
}
