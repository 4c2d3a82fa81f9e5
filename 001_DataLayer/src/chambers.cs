namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.chambers")]
    public class chambers
    {
        public chambers()
        {
            mapping_batches = new HashSet<mapping_batches>();
            mapping_reports = new HashSet<mapping_reports>();
        }

        [Key]
        public Guid guid_chamber { get; set; }

        [Required]
        [StringLength(8000)]
        public string image { get; set; }

        [Required]
        [StringLength(8000)]
        public string data { get; set; }

        public DateTime date_modif { get; set; }

        public short crc { get; set; }

        public virtual ICollection<mapping_batches> mapping_batches { get; set; }

        public virtual ICollection<mapping_reports> mapping_reports { get; set; }
    }
}
