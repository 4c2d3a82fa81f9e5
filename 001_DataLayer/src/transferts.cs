/*
 * Maps public.transferts: a Guid-keyed record that ties one alert and one alt_configs row, by
 * guid_alert and id_alt_config, to a date and up to 8000 characters of details.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.transferts")]
    public partial class transferts
    {
        [Key]
        public System.Guid guid_transfert { get; set; }

        public short id_alt_config { get; set; }

        public System.Guid guid_alert { get; set; }

        public Nullable<System.DateTime> date { get; set; }

        [StringLength(8000)]
        public string details { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual alerts alerts { get; set; }

        public virtual alt_configs alt_configs { get; set; }
    }
}
