/*
 * Maps public.products: a product with a name and a code, whose virtual_products rows point back
 * to it through id_product.
 */
namespace DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.products")]
    public partial class products
    {
        /// <summary>
        /// The set starts empty, so children can be added to a new product without a null check.
        /// </summary>
        public products()
        {
            this.virtual_products = new HashSet<virtual_products>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public short id_product { get; set; }

        [StringLength(64)]
        public string name { get; set; }

        [StringLength(32)]
        public string code { get; set; }

        public Nullable<short> crc { get; set; }

        public virtual ICollection<virtual_products> virtual_products { get; set; }
    }
}
