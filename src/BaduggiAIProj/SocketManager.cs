/*
 * Wraps one SocketIOConnection for one AIPlayer. Send builds a payload from a name and data and
 * emits it, while On and Recv register handlers per event name. Update drains the connection's
 * queue on the caller's thread, turning the open event into isOpen and a login. RunSocketThread
 * and RunPingThread keep the connection up and pinged between Update calls.
 */
using Newtonsoft.Json.Linq;
using SocketIO;
using System;
using System.Collections.Generic;

namespace BaduggiAIProj
{
    /// <summary>
    /// One bot's connection: MainFrame steps it every frame, and Update hands each received event
    /// to m_Callback and then to the handlers added for its name.
    /// </summary>
    public class SocketManager
    {
        public AIPlayer player;
        public Action<SocketIOEvent> m_Callback;
        public SocketIOConnection socket = new SocketIOConnection();
        public bool IsConnected = true;
        public bool isOpen = false;

        /// <summary>
        /// Handlers by event name; every method that reads or changes it holds its lock.
        /// </summary>
        private Dictionary<string, List<Action<SocketIOEvent>>> m_Events = new Dictionary<string, List<Action<SocketIOEvent>>>();

        public SocketManager(AIPlayer player)
        {
            this.player = player;
        }

        public void Send(string name)
        {
            // Emits with a null payload, so the packet carries only the event name.
            socket.Emit(name, null);
        }

        public void Send(string name, params KeyValuePair<string, string>[] data)
        {
            // Each pair becomes a string property of one JSON object; a repeated key keeps the
            // last value.
            JObject obj = new JObject();
            foreach (var pair in data)
                obj[pair.Key] = pair.Value;
            socket.Emit(name, obj);
        }

        public void Send(string name, JSONObject data)
        {
            socket.Emit(name, data.token);
        }

        public void On(string name, Action<SocketIOEvent> callback)
        {
            lock (m_Events)
            {
                // The first handler for a name creates its list; adding the same callback twice
                // makes it run twice per event.
                if (!m_Events.ContainsKey(name))
                    m_Events.Add(name, new List<Action<SocketIOEvent>>());
                m_Events[name].Add(callback);
            }
        }

        public void Recv(string name, Action<SocketIOEvent> callback)
        {
            On(name, callback);
        }

        public void RemoveEvent(string name, Action<SocketIOEvent> callback)
        {
            lock (m_Events)
            {
                // An unknown name or a callback never added is ignored, and List.Remove drops only
                // the first match.
                if (m_Events.ContainsKey(name))
                    m_Events[name].Remove(callback);
            }
        }

        public void ClearEvent(string name, Action<SocketIOEvent> callback)
        {
            RemoveEvent(name, callback);
        }

        public void RunSocketThread()
        {
            // ConnectAsync sets IsConnecting before it returns, so repeated calls while a
            // connection is pending do not open a second socket.
            if (!socket.IsConnected && !socket.IsConnecting)
                socket.ConnectAsync(ServerConfig.URL);
        }

        public void RunPingThread()
        {
            socket.PingIfDue();
        }

        public void Update()
        {
            // Handles every event queued since the last call, in arrival order, on the thread
            // calling Update.
            while (socket.Events.TryDequeue(out SocketIOEvent e))
            {
                if (e.name == SocketIOConnection.OPEN)
                {
                    isOpen = true;
                    player.Login();
                    // The open event goes to no handler, not even m_Callback.
                    continue;
                }
                // m_Callback goes first, so it sees each event before the named handlers; a null
                // m_Callback is skipped by the ?. call below.
                List<Action<SocketIOEvent>> handlers = new List<Action<SocketIOEvent>> { m_Callback };
                // The handlers are copied under the lock and run outside it, so a handler may call
                // On or RemoveEvent without altering the list being walked.
                lock (m_Events)
                {
                    if (m_Events.ContainsKey(e.name))
                        handlers.AddRange(m_Events[e.name]);
                }
                foreach (var handler in handlers)
                {
                    try
                    {
                        handler?.Invoke(e);
                    }
                    catch (Exception ex)
                    {
                        // A throwing handler is logged and the remaining handlers still run.
                        Debug.LogException(ex);
                    }
                }
            }
        }
    }
}
