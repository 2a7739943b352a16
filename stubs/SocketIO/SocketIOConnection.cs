// Replacement for the Socket.IO client component the client was written against: Socket.IO
// (Engine.IO 3) over one WebSocket from WebSocketSharp-netstandard. Received events wait in Events
// until the owner takes them on its own thread.
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace SocketIO
{
    public class SocketIOConnection
    {
        /// <summary>
        /// The name under which the Socket.IO connect packet "40" is queued.
        /// </summary>
        public const string OPEN = "open";

        public readonly ConcurrentQueue<SocketIOEvent> Events = new ConcurrentQueue<SocketIOEvent>();
        public bool IsConnecting { get; private set; }
        public bool IsConnected => m_Socket != null && m_Socket.ReadyState == WebSocketState.Open;

        private WebSocket m_Socket;
        private int m_PingInterval = 25000;
        private DateTime m_LastPing = DateTime.Now;

        public void ConnectAsync(string url)
        {
            IsConnecting = true;
            m_Socket = new WebSocket(url);
            m_Socket.OnMessage += (sender, e) => Receive(e.Data);
            m_Socket.OnClose += (sender, e) => IsConnecting = false;
            m_Socket.ConnectAsync();
        }

        private void Receive(string packet)
        {
            if (packet.StartsWith("0"))
                m_PingInterval = (int)JObject.Parse(packet.Substring(1))["pingInterval"];
            else if (packet == "40")
                Events.Enqueue(new SocketIOEvent(OPEN, null));
            else if (packet.StartsWith("42"))
            {
                JArray message = JArray.Parse(packet.Substring(2));
                Events.Enqueue(new SocketIOEvent((string)message[0], new JSONObject(message.Count > 1 ? message[1] : new JObject())));
            }
        }

        public void Emit(string name, JToken data)
        {
            JArray message = new JArray(name);
            if (data != null)
                message.Add(data);
            if (IsConnected)
                m_Socket.Send("42" + message.ToString(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Sends the Engine.IO ping once pingInterval has passed since the last one.
        /// </summary>
        public void PingIfDue()
        {
            if (!IsConnected || (DateTime.Now - m_LastPing).TotalMilliseconds < m_PingInterval)
                return;
            m_LastPing = DateTime.Now;
            m_Socket.Send("2");
        }
    }
}
