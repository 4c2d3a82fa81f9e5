namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.autonom_devices")]
    public class autonom_devices
    {
        public autonom_devices()
        {
            mapping_kit_sensors = new HashSet<mapping_kit_sensors>();
        }

        [Key]
        public Guid guid_autonom_device { get; set; }

        [Required]
        [StringLength(8000)]
        public string identifier { get; set; }

        [Required]
        [StringLength(8000)]
        public string serial_number { get; set; }

        [Required]
        [StringLength(8000)]
        public string licence_number { get; set; }

        public short type { get; set; }

        [Required]
        [StringLength(8000)]
        public string designation { get; set; }

        [Required]
        [StringLength(8000)]
        public string factory { get; set; }

        public float resolution { get; set; }

        public bool calibration { get; set; }

        public DateTime date_modif { get; set; }

        [StringLength(8000)]
        public string unit { get; set; }

        public short? crc { get; set; }

        public virtual ICollection<mapping_kit_sensors> mapping_kit_sensors { get; set; }
    }
}
