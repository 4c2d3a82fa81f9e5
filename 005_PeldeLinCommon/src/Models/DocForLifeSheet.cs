/*
 * Plain implementation of IDocForLifeSheet: a named document with creation and expiration dates
 * and a metrological type given as id and name.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.Models
{
    public class DocForLifeSheet : IDocForLifeSheet
    {
        public string Name { get; set; }
        public DateTime CreationDate { get; set; }
        public IdAndName MetrologicalType { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
