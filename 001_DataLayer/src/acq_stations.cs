namespace DataLayer
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.acq_stations")]
    public class acq_stations
    {
        public acq_stations()
        {
            devices = new HashSet<devices>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_acq_station { get; set; }

        [StringLength(32)]
        public string net_name { get; set; }

        [StringLength(64)]
        public string comment { get; set; }

        public short? crc { get; set; }

        public virtual ICollection<devices> devices { get; set; }
    }
}
