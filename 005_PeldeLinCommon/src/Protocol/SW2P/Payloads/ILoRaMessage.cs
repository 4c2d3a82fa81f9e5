/*
 * Read-only LoRa message: sender serial number, raw payload bytes and receipt time.
 */
using System;

namespace PeldeLin.Common.Protocol.SW2P.Payloads
{
    public interface ILoRaMessage
    {
        string SerialNumber { get;  }
        byte[] PayloadLoRa { get;  }
        DateTime ReceiptDate { get;  }
    }
}
