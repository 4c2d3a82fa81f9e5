namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.calibration_processes")]
    public class calibration_processes
    {
        [Key]
        public Guid guid_calibration_process { get; set; }

        public Guid? guid_autonom_certificate { get; set; }

        public DateTime date { get; set; }

        public float? ambient_temperature { get; set; }

        public float? ambient_humidity { get; set; }

        public short status { get; set; }

        [Required]
        [StringLength(8000)]
        public string data { get; set; }

        [Required]
        [StringLength(8000)]
        public string responsible { get; set; }

        public short crc { get; set; }
    }
}
