/*
 * A handshake result: its status and, on failure, the error message.
 */
namespace SelraNia.Common.ServerAvailability
{
    public class ServerResponse
    {
        public ResponseStatus Status { get; set; }
        public string Message { get; set; }
    }
}
