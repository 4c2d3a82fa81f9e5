namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.devices")]
    public class devices
    {
        public devices()
        {
            device_connexions = new HashSet<device_connexions>();
            device_connexions1 = new HashSet<device_connexions>();
            groups_relays = new HashSet<groups_relays>();
            objects_positions = new HashSet<objects_positions>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_device { get; set; }

        public int? id_sensor { get; set; }

        public int? id_relay { get; set; }

        public int? id_repeater { get; set; }

        public int? id_modem { get; set; }

        public int? id_transmitter { get; set; }

        public int? id_acq_station { get; set; }

        public short? type { get; set; }

        public short? situation { get; set; }

        [StringLength(32)]
        public string name { get; set; }

        [StringLength(32)]
        public string serial_number { get; set; }

        [StringLength(32)]
        public string aes_reference { get; set; }

        [StringLength(32)]
        public string firmware { get; set; }

        [Column(TypeName = "date")]
        public DateTime? date_buy { get; set; }

        [StringLength(32)]
        public string identifier { get; set; }

        [StringLength(8000)]
        public string set_config { get; set; }

        public DateTime? set_date_config { get; set; }

        public short? crc { get; set; }

        public virtual acq_stations acq_stations { get; set; }

        public virtual ICollection<device_connexions> device_connexions { get; set; }

        public virtual ICollection<device_connexions> device_connexions1 { get; set; }

        public virtual modems modems { get; set; }

        public virtual relays relays { get; set; }

        public virtual repeaters repeaters { get; set; }

        public virtual sensors sensors { get; set; }

        public virtual transmitters transmitters { get; set; }

        public virtual ICollection<groups_relays> groups_relays { get; set; }

        public virtual ICollection<objects_positions> objects_positions { get; set; }
    }
}
