namespace DataLayer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.cfr21_parameters")]
    public class cfr21_parameters
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_cfr21_parameter { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(32)]
        public string value { get; set; }

        [StringLength(8000)]
        public string value_xml { get; set; }

        public short? crc { get; set; }
    }
}
