/*
 * Maps public.relays: a relay with nullable activated and inverted flags, referenced by any number
 * of devices through the devices collection.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.relays")]
    public partial class relays
    {
        public relays()
        {
            this.devices = new HashSet<devices>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_relay { get; set; }

        /// <summary>
        /// A null flag is distinct from false, so readers of activated or inverted must check
        /// HasValue.
        /// </summary>
        public Nullable<bool> activated { get; set; }

        public Nullable<bool> inverted { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<devices> devices { get; set; }
    }
}
