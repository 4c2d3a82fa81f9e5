namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.autonom_certificates")]
    public class autonom_certificates
    {
        [Key]
        public Guid guid_autonom_certificate { get; set; }

        public Guid? guid_autonom_device { get; set; }

        public Guid? guid_calibration_process { get; set; }

        public short? status { get; set; }

        [Required]
        [StringLength(8000)]
        public string data { get; set; }

        public DateTime date { get; set; }

        public short length { get; set; }

        [Required]
        [StringLength(8000)]
        public string number { get; set; }

        public short expand_factor { get; set; }

        public float? difference { get; set; }

        public float resolution { get; set; }

        public float? drift { get; set; }

        public bool is_calibration { get; set; }

        public bool is_active { get; set; }

        public short crc { get; set; }
    }
}
