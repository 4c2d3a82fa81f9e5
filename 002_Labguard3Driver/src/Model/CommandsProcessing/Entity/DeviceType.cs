 /*
  * Kind of device known to the network model.
  */
 namespace Labguard3Driver.Model.CommandsProcessing.Entity
{
    public enum DeviceType
    {
        Probe,
        Transmitter,
        Receiver
    }
}
