// Replacement for the Socket.IO client component the client was written against: one received or sent event.
namespace SocketIO
{
    public class SocketIOEvent
    {
        public string name;
        public JSONObject data;

        public SocketIOEvent(string name, JSONObject data)
        {
            this.name = name;
            this.data = data;
        }
    }
}
