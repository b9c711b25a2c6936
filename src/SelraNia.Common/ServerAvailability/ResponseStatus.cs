/*
 * Outcome of a server handshake: success, or the server could not be reached.
 */
namespace SelraNia.Common.ServerAvailability
{
    public enum ResponseStatus
    {
        Succeeded,
        ServerUnavailable
    }
}
