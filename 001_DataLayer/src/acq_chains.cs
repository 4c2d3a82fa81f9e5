namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.acq_chains")]
    public class acq_chains
    {
        public acq_chains()
        {
            calib_certifs = new HashSet<calib_certifs>();
            channels = new HashSet<channels>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int key_acq_chain { get; set; }

        public int id_acq_chain { get; set; }

        public short id_unit { get; set; }

        public int? id_sensor { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(64)]
        public string localization { get; set; }

        public short? use_type { get; set; }

        public short? acq_type_capacity { get; set; }

        public short? acq_type_active { get; set; }

        public TimeSpan? acq_period { get; set; }

        public bool? calibration { get; set; }

        public int? max_recovery_values { get; set; }

        public TimeSpan? no_answer_time { get; set; }

        public short? certificate_alarm { get; set; }

        [StringLength(8000)]
        public string parameters { get; set; }

        public bool? valid { get; set; }

        public DateTime? date_modif { get; set; }

        public short? crc { get; set; }

        public virtual units units { get; set; }
        public virtual ICollection<calib_certifs> calib_certifs { get; set; }
        public virtual ICollection<channels> channels { get; set; }
    }
}
