/*
 * Data-only models with auto-properties and no behaviour. ProfileTemplate extends IdAndName with
 * device descriptors and an attribute list, Properties holds three string identifiers, and
 * ResponseError pairs a code with a message.
 */
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models.ObjeniousApi
{
    public class ProfileTemplate : IdAndName
    {
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Firmware_version { get; set; }
        public string Hardware_version { get; set; }
        public string Class { get; set; }
        public List<Attribute> Attributes { get; set; }
    }

    public class Properties {
        public string External_id { get; set; }
        public string Deveui { get; set; }
        public string Appeui { get; set; }
    }

    public class ResponseError
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
