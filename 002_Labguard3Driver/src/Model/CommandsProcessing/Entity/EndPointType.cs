 /*
  * Kind of endpoint; Undefined is the default value, zero.
  */
 namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    public enum EndPointType
    {
        Undefined,
        EthernetTransmitter,
        Receiver
    }
}
