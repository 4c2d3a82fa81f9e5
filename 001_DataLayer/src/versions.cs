/*
 * Maps public.versions: a row keyed by a string of up to 16 characters, holding a commands string
 * and an optional number.
 */
namespace DataLayer
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("public.versions")]
    public partial class versions
    {
        [Key]
        [StringLength(16)]
        public string id_version { get; set; }

        [StringLength(8000)]
        public string commands { get; set; }

        public Nullable<int> number { get; set; }
    }
}
