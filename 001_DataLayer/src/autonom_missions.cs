namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.autonom_missions")]
    public class autonom_missions
    {
        [Key]
        public Guid guid_autonom_mission { get; set; }

        [Required]
        [StringLength(8000)]
        public string mission_name { get; set; }

        [Required]
        [StringLength(8000)]
        public string mission_operator { get; set; }

        [Required]
        [StringLength(8000)]
        public string mission_data { get; set; }

        [StringLength(8000)]
        public string mission_comment { get; set; }

        public DateTime date_begin { get; set; }

        public DateTime date_end { get; set; }

        [Required]
        [StringLength(8000)]
        public string mission_sensor { get; set; }

        [Required]
        [StringLength(8000)]
        public string mission_pc { get; set; }

        [StringLength(8000)]
        public string mission_user { get; set; }

        public bool synchronized { get; set; }

        public short crc { get; set; }
    }
}
