// Stand-in for the part of the Best HTTP library that src/BestHTTP lacks: the WebSocket frame
// types, numbered by their opcodes in the WebSocket protocol (RFC 6455).
namespace BestHTTP.WebSocket.Frames
{
	public enum WebSocketFrameTypes : byte
	{
		Continuation = 0x0,
		Text = 0x1,
		Binary = 0x2,
		ConnectionClose = 0x8,
		Ping = 0x9,
		Pong = 0xA,
	}
}
