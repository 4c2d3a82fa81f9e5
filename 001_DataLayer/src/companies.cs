namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.companies")]
    public class companies
    {
        [Key]
        public Guid guid_company { get; set; }

        [Required]
        [StringLength(8000)]
        public string informations { get; set; }

        public DateTime date_modif { get; set; }

        public short crc { get; set; }
    }
}
