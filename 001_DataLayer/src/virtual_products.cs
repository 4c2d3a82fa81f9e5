/*
 * Maps public.virtual_products: a row belonging to one product through the required id_product,
 * with a code, an optional type, and a total stored as a string of up to 32 characters.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.virtual_products")]
    public partial class virtual_products
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_virtual_product { get; set; }

        public short id_product { get; set; }

        [StringLength(32)]
        public string code { get; set; }

        public Nullable<short> type { get; set; }

        [StringLength(32)]
        public string total { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual products products { get; set; }
    }
}
