namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.channels")]
    public class channels
    {
        public channels()
        {
            alerts = new HashSet<alerts>();
            channels_notes = new HashSet<channels_notes>();
            channels_on_duty = new HashSet<channels_on_duty>();
            groups_channels = new HashSet<groups_channels>();
            objects_positions = new HashSet<objects_positions>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int key_channel { get; set; }

        public int id_channel { get; set; }

        public int? key_acq_chain { get; set; }

        public int key_user { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        public bool? watched { get; set; }

        public float? set_value { get; set; }

        public float? high_alarm { get; set; }

        public float? high_alarm_tempo { get; set; }

        public TimeSpan? high_tempo { get; set; }

        public float? low_alarm { get; set; }

        public float? low_alarm_tempo { get; set; }

        public TimeSpan? low_tempo { get; set; }

        public TimeSpan? alarm_recall { get; set; }

        [StringLength(256)]
        public string comment { get; set; }

        public bool? valid { get; set; }

        public bool? sound_alarm { get; set; }

        public DateTime? date_modif { get; set; }

        public int? id_planning { get; set; }

        [StringLength(8000)]
        public string alarm_comment { get; set; }

        [StringLength(8000)]
        public string localisation { get; set; }

        [StringLength(8000)]
        public string short_name { get; set; }

        public short? crc { get; set; }

        public virtual acq_chains acq_chains { get; set; }

        public virtual ICollection<alerts> alerts { get; set; }

        public virtual plannings plannings { get; set; }

        public virtual users users { get; set; }

        public virtual ICollection<channels_notes> channels_notes { get; set; }

        public virtual ICollection<channels_on_duty> channels_on_duty { get; set; }

        public virtual ICollection<groups_channels> groups_channels { get; set; }

        public virtual ICollection<objects_positions> objects_positions { get; set; }
    }
}
