namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.actions")]
    public class actions
    {
        [Key]
        public Guid guid_action { get; set; }

        [StringLength(32)]
        public string sender { get; set; }

        [StringLength(32)]
        public string receiver { get; set; }

        [StringLength(8000)]
        public string in_data { get; set; }

        [StringLength(8000)]
        public string out_data { get; set; }

        public DateTime? date_sent { get; set; }

        public short? status { get; set; }

        public bool? dispatch { get; set; }

        public DateTime? date_modif { get; set; }

        public short? crc { get; set; }
    }
}
