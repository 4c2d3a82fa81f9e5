/*
 * Pairs a product code with a 32-bit serial number; Lg3Device prints both.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class FactoryParameters : ICustomType
    {
        public ProductCode ProductCode { get; set; }

        public UInt32 SerialNumber { get; set; }
    }
}
