namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.acq_chain_values_0")]
    public class acq_chain_values_0
    {
        [Key]
        public DateTime id_acq_chain_value { get; set; }

        public float? value { get; set; }

        [StringLength(1)]
        public string origin { get; set; }

        public short? crc { get; set; }
    }
}
