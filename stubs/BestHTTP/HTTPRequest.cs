// Stand-in for BestHTTP (BestHTTP.HTTPRequest / HTTPResponse): only what the game reads after a
// WebSocket error, the handshake's HTTP answer (null when the server never answered).
namespace BestHTTP
{
    public class HTTPRequest
    {
        public HTTPResponse Response { get; internal set; }
    }

    public class HTTPResponse
    {
        public int StatusCode { get; internal set; }
        public string Message { get; internal set; }
    }
}
