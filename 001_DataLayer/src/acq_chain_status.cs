namespace DataLayer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.acq_chain_status")]
    public class acq_chain_status
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_acq_chain_status { get; set; }

        public short? status { get; set; }

        [StringLength(8000)]
        public string data { get; set; }

        public short? crc { get; set; }
    }
}
