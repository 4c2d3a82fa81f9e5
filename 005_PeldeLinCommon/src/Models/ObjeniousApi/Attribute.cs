/*
 * An attribute described by a string id, a name and a unit.
 */
using System;

namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class Attribute
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
    }
}
