namespace DataLayer
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("public.channels_on_duty")]
    public class channels_on_duty
    {
        public channels_on_duty()
        {
            duty_parameters = new HashSet<duty_parameters>();
            duty_parameters1 = new HashSet<duty_parameters>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id_channel_on_duty { get; set; }

        public int key_channel { get; set; }

        public short? crc { get; set; }

        public virtual channels channels { get; set; }

        public virtual ICollection<duty_parameters> duty_parameters { get; set; }

        public virtual ICollection<duty_parameters> duty_parameters1 { get; set; }
    }
}
