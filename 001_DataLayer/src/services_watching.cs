/*
 * Maps public.services_watching: one Guid-keyed row per service of a module, with a network name,
 * an optional watched flag and the time of its last signal.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.services_watching")]
    public partial class services_watching
    {
        [Key]
        public System.Guid guid_service_watching { get; set; }

        public short id_module { get; set; }

        [StringLength(32)]
        public string net_name { get; set; }

        public Nullable<bool> watched { get; set; }

        public Nullable<System.DateTime> last_signal { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual modules modules { get; set; }
    }
}
