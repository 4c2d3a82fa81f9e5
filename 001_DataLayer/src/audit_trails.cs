namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.audit_trails")]
    public class audit_trails
    {
        [Key]
        public Guid guid_audit_trail { get; set; }

        public short id_module { get; set; }

        public int? key_user { get; set; }

        public int? key_object { get; set; }

        public short? action_type { get; set; }

        public short? action_category { get; set; }

        [StringLength(64)]
        public string object_name { get; set; }

        [StringLength(256)]
        public string comment { get; set; }

        public DateTime? date { get; set; }

        public short? crc { get; set; }

        public virtual modules modules { get; set; }

        public virtual users users { get; set; }
    }
}
