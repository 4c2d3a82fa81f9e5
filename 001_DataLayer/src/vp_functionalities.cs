/*
 * Maps public.vp_functionalities: a short-keyed row holding an optional 64-bit functionalities
 * value, the same shape as the functionalities column on roles.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.vp_functionalities")]
    public partial class vp_functionalities
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_vp_functionality { get; set; }

        public Nullable<long> functionalities { get; set; }

        public Nullable<short> crc { get; set; }
    }
}
