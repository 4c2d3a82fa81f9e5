namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.calib_certifs")]
    public class calib_certifs
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_calib_certif { get; set; }

        public int key_acq_chain { get; set; }

        [StringLength(8000)]
        public string certificate { get; set; }

        [Column(TypeName = "date")]
        public DateTime calibration_date { get; set; }

        public DateTime insertion_date { get; set; }

        [StringLength(32)]
        public string number { get; set; }

        public short? length { get; set; }

        [StringLength(32)]
        public string calibrated_sensor { get; set; }

        public float? uncertainty { get; set; }

        [StringLength(8000)]
        public string correction { get; set; }

        public bool? is_calibration { get; set; }

        public float? deviation { get; set; }

        public short? crc { get; set; }

        public virtual acq_chains acq_chains { get; set; }
    }
}
