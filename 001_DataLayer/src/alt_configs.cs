namespace DataLayer
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.alt_configs")]
    public class alt_configs
    {
        public alt_configs()
        {
            duties = new HashSet<duties>();
            transferts = new HashSet<transferts>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_alt_config { get; set; }

        public int? key_acknowledge_comment { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(32)]
        public string net_name { get; set; }

        [StringLength(8000)]
        public string medias_config { get; set; }

        public short? crc { get; set; }

        public virtual acknowledge_comments acknowledge_comments { get; set; }

        public virtual ICollection<duties> duties { get; set; }

        public virtual ICollection<transferts> transferts { get; set; }
    }
}
