/*
 * Maps public.repeaters: a repeater holding a devices collection and three separate transmitter
 * collections, which match the three repeater references kept on transmitters.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.repeaters")]
    public partial class repeaters
    {
        /// <summary>
        /// All four sets start empty, transmitters1 and transmitters2 included, so none of them is
        /// null on a new instance.
        /// </summary>
        public repeaters()
        {
            this.devices = new HashSet<devices>();
            this.transmitters = new HashSet<transmitters>();
            transmitters1 = new HashSet<transmitters>();
            transmitters2 = new HashSet<transmitters>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_repeater { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<devices> devices { get; set; }

        public virtual ICollection<transmitters> transmitters { get; set; }

        public virtual ICollection<transmitters> transmitters1 { get; set; }

        public virtual ICollection<transmitters> transmitters2 { get; set; }
    }
}
