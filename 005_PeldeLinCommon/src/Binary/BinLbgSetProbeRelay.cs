/*
 * Carries one boolean relay state as a binary field that is registered alone. It is built empty,
 * from a bool, from another instance, or from a payload that is read after registration.
 */
namespace PeldeLin.Common.Binary
{
    using PeldeLin.Binary;

    public class BinLbgSetProbeRelay : AbstractBin
    {
        #region "Properties"

        public BinBoolean State { get; set; }

        #endregion
        public BinLbgSetProbeRelay()
        {
            this.State = new BinBoolean();

            this.Register(this.State);
        }

        public BinLbgSetProbeRelay(bool state)
        {
            this.State = new BinBoolean(state);

            this.Register(this.State);
        }

        public BinLbgSetProbeRelay(BinLbgSetProbeRelay binLbgSetProbeRelay)
        {
            // Takes the other instance's State object as it is, instead of building a new
            // BinBoolean from its value.
            this.State = binLbgSetProbeRelay.State;

            this.Register(this.State);
        }

        public BinLbgSetProbeRelay(byte[] payload)
        {
            this.State = new BinBoolean();

            this.Register(this.State);
            this.Read(payload);
        }
    }
}
