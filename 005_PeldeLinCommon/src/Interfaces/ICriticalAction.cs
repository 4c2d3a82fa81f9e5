namespace PeldeLin.Common.Interfaces
{
    /// <summary>
    /// Critical action will at least be marked with this interface.
    /// Some critical action may be more infinite.
    /// Some servers controller may encapsulate critical (OnInputChanging) that implements this interface.
    /// </summary>
    public interface ICriticalAction
    {
        /// <summary>
        /// Current password.
        /// </summary>
        string Password { get; set; }
    }
}
