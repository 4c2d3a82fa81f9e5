namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.audit_trails_commandid")]
    public class audit_trails_commandid
    {
        [Key]
        [Column(Order = 0)]
        public Guid guid_audit_trail { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(8000)]
        public string command_id { get; set; }

        public short? crc { get; set; }
    }
}
