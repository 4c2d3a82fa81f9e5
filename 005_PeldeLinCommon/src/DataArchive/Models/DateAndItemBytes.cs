/*
 * Pairs one archived record's date with its still-encoded bytes, as returned by the
 * ReadDateAndItemBytes methods.
 */
using PeldeLin.Common.Interfaces;
using System;

namespace PeldeLin.Common.DataArchive.Models
{
    public class DateAndItemBytes : IDateAndItemBytes, IDated
    {
        public DateTime Date { get; set; }
        public byte[] ItemBytes { get; set; }
    }
}
