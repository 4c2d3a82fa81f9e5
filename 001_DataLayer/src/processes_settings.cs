/*
 * Maps public.processes_settings: one settings row per Guid with calibration and calibrated modes
 * and periods, a required levels string of up to 8000 characters, and a modification date.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.processes_settings")]
    public partial class processes_settings
    {
        [Key]
        public System.Guid guid_processes_settings { get; set; }

        /// <summary>
        /// Every value-typed column here is non-nullable, crc included, so a database null in any
        /// of them makes loading the row fail. levels is also Required.
        /// </summary>
        public short calibration_mode { get; set; }

        public TimeSpan calibration_period { get; set; }

        public short calibrated_mode { get; set; }

        public TimeSpan calibrated_period { get; set; }

        [Required]
        [StringLength(8000)]
        public string levels { get; set; }

        public short points_level { get; set; }

        public short type { get; set; }

        public short correction_type { get; set; }

        public System.DateTime date_modif { get; set; }

        public short crc { get; set; }
    }
}
