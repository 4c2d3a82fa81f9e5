namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.channels_notes")]
    public class channels_notes
    {
        [Key]
        public Guid guid_channel_note { get; set; }

        public int key_channel { get; set; }

        [StringLength(8000)]
        public string description { get; set; }

        public DateTime? date_begin { get; set; }

        public DateTime? date_end { get; set; }

        public bool? modifiable { get; set; }

        public short? crc { get; set; }

        public virtual channels channels { get; set; }
    }
}
