namespace DataLayer
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.alerts_types")]
    public class alerts_types
    {
        public alerts_types()
        {
            alerts = new HashSet<alerts>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id_alert_type { get; set; }

        public short? criticity { get; set; }

        public bool? acknowledge { get; set; }

        [StringLength(32)]
        public string description { get; set; }

        public short? priority { get; set; }

        public short? category { get; set; }

        [StringLength(8000)]
        public string visual_params { get; set; }

        public short? crc { get; set; }

        public virtual ICollection<alerts> alerts { get; set; }
    }
}
