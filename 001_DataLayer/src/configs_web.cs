namespace DataLayer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.configs_web")]
    public class configs_web
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_config_web { get; set; }

        [StringLength(8000)]
        public string data { get; set; }

        public short? crc { get; set; }
    }
}
