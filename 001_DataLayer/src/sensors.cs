/*
 * Maps public.sensors: per-sensor settings shared by its devices. These are a time_absence_meas
 * duration, a conversion type with conv_min and conv_max bounds, and high and low alarm levels.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.sensors")]
    public partial class sensors
    {
        public sensors()
        {
            this.devices = new HashSet<devices>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_sensor { get; set; }

        public Nullable<System.TimeSpan> time_absence_meas { get; set; }

        public Nullable<short> conversion_type { get; set; }

        /// <summary>
        /// Each bound and alarm level is a nullable float and may be missing on its own. Nothing
        /// here checks that conv_min is below conv_max or that low_alarm is below high_alarm.
        /// </summary>
        public Nullable<float> conv_min { get; set; }

        public Nullable<float> conv_max { get; set; }

        public Nullable<float> high_alarm { get; set; }

        public Nullable<float> low_alarm { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<devices> devices { get; set; }
    }
}
