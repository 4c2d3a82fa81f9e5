/*
 * Wraps a received protocol message together with the UTC time it arrived, stamped when the
 * wrapper is constructed.
 */
using PeldeLin.Common.Protocol.SW2P;
using System;

namespace PeldeLin.Protocol.Dispatcher
{
    public class MessageToDispatch
    {
        public DateTime DateReception { get; set; }
        public Message Message { get; set; }
        public MessageToDispatch(Message message)
        {
            Message = message;
            DateReception = DateTime.UtcNow;
        }
    }
}
