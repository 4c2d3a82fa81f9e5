namespace DataLayer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.device_connexions")]
    public class device_connexions
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_device_connexion { get; set; }

        public int id_device_parent { get; set; }

        public int id_device_child { get; set; }

        public short? communication_type { get; set; }

        [StringLength(32)]
        public string child_address { get; set; }

        public short? qos { get; set; }

        public short? crc { get; set; }

        public virtual devices devices { get; set; }

        public virtual devices devices1 { get; set; }
    }
}
