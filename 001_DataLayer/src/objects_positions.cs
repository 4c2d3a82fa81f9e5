/*
 * Maps a row of public.objects_positions: a named, commented point with optional x and y
 * coordinates, placed in one group, tagged with one positioned type, and optionally tied to a
 * device and a channel.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.objects_positions")]
    public partial class objects_positions
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_object_position { get; set; }

        public short id_positionned_type { get; set; }

        /// <summary>
        /// A null id_device or key_channel leaves the position unbound, but id_group is
        /// non-nullable, so every row needs a group.
        /// </summary>
        public Nullable<int> id_device { get; set; }

        public Nullable<int> key_channel { get; set; }

        public int id_group { get; set; }

        public Nullable<float> x { get; set; }

        public Nullable<float> y { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(64)]
        public string comment { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual channels channels { get; set; }

        public virtual devices devices { get; set; }

        public virtual groups groups { get; set; }

        public virtual positionned_types positionned_types { get; set; }
    }
}
