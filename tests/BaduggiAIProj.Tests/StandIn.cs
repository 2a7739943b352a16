using BaduggiAIProj;
using BaduggiAIProj.Controller;
using BaduggiAIProj.RecvData;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using SocketIO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BaduggiAIProj.Tests
{
    /// <summary>
    /// Runs the tests from the folder that holds Resources/, with the stand-in game server on the
    /// Stage port of Config.json, started once for the whole run; the bots connect to it.
    /// </summary>
    public static class StandIn
    {
        private static Process m_Server;
        private static string m_Root = AppDomain.CurrentDomain.BaseDirectory;

        static StandIn()
        {
            Directory.SetCurrentDirectory(m_Root);
            while (!File.Exists(Path.Combine(m_Root, "stubs/server/server.js")))
                m_Root = Path.GetDirectoryName(m_Root);
        }

        public static void Start()
        {
            if (m_Server != null)
                return;
            m_Server = Process.Start(new ProcessStartInfo("sh", $"-c \"exec node '{m_Root}/stubs/server/server.js' 3002 > server.log\"") { UseShellExecute = false });
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => m_Server.Kill();
            WaitUntil(() => Logged("stand-in game server"), 20, "the stand-in did not start");
        }

        /// <summary>
        /// True once the stand-in has logged a line holding the text.
        /// </summary>
        public static bool Logged(string text)
        {
            return Count(text) > 0;
        }

        /// <summary>
        /// How many times the stand-in's log holds the text.
        /// </summary>
        public static int Count(string text)
        {
            using (var log = new FileStream("server.log", FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                return Regex.Matches(new StreamReader(log).ReadToEnd(), Regex.Escape(text)).Count;
        }

        /// <summary>
        /// A server event as a bot's connection hands it on, for what the stand-in never sends.
        /// </summary>
        public static SocketIOEvent Event(string name, object data)
        {
            return new SocketIOEvent(name, new JSONObject(JObject.FromObject(data)));
        }

        public static void WaitUntil(Func<bool> condition, int seconds, string message)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, message);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The shipped AiCondition.json with short waits for the bots and the given checks for the
        /// lobby's branches, and a seated bot out of the game leaves after gameWait seconds. Running
        /// bots read the file every tick, so it is replaced whole.
        /// </summary>
        public static void Config(int join, int make, int coffers, int reward, int gameWait = 60)
        {
            JObject config = JObject.Parse(File.ReadAllText(Path.Combine(m_Root, "src/Resources/AiCondition.json")));
            config["Join Room"]["Random"]["Condition Number"] = join;
            config["Join Room"]["FAIL_JOIN_ROOM To RejoinTimer"] = 1;
            config["Make Room"]["Random"]["Condition Number"] = make;
            config["Coffers"]["deposit"]["Random"]["Condition Number"] = coffers;
            config["Coffers"]["deposit"]["Condition Money"] = 0;
            config["Reward"]["Random"]["Condition Number"] = reward;
            config["Betting"]["Betting Random Time"] = JObject.Parse("{\"Min\": 0.3, \"Max\": 0.8}");
            config["Betting"]["Card Change Random Time"] = JObject.Parse("{\"Min\": 0.3, \"Max\": 0.8}");
            config["Betting"]["Room Wait Time"] = JObject.Parse("{\"Min\": 3, \"Max\": 4}");
            config["Betting"]["Game Wait Time"] = new JObject { ["Min"] = gameWait, ["Max"] = gameWait + 1 };
            File.WriteAllText("Resources/AiCondition.json.new", config.ToString());
            File.Replace("Resources/AiCondition.json.new", "Resources/AiCondition.json", null);
        }

        /// <summary>
        /// Starts the launcher rows' bots as the launcher does and waits for each to log in.
        /// </summary>
        public static void StartBots(Dictionary<int, int[]> rows)
        {
            Start();
            ServerConfig.m_ServerType = ServerConfig.ServerType.eStage;
            new PlayerControll(rows);
            WaitUntil(() => PlayerControll.m_SocketList.Values.All(bot => bot.m_UserObject != null), 30, "the bots did not log in");
        }

        /// <summary>
        /// The running window's Stop: waits until every bot has left and been removed. A bot is
        /// removed from a lobby branch, so the join check is let through.
        /// </summary>
        public static void StopBots()
        {
            Config(100, 0, 0, 0);
            PlayerControll.g_AllStop = true;
            WaitUntil(() => PlayerControll.m_SocketList.Count == 0 && Singleton<MainFrame>.Instance.RemoveList.Count == 0, 90, "the bots did not stop");
        }

        /// <summary>
        /// Tracks a room that seats the bot alone, as the client keeps it, and puts the bot there.
        /// </summary>
        public static void AddRoom(string uuid, eRoomState state, AIPlayer bot)
        {
            RoomControll.RoomDataList.Add(new RoomControll.RoomDataGroup
            {
                m_RoomData = new RoomData { m_UUID = uuid, m_State = state, m_RoomPlayerDataList = new List<RoomPlayerData>
                    { new RoomPlayerData { str_user_id = bot.m_ID, n_id = bot.m_UserObject.mem_n_id, n_state = UserState.WAIT } } },
                m_ArrayUserList = new List<array_users>(),
            });
            bot.m_roomUUID = uuid;
        }

        public static void RemoveRoom(string uuid, AIPlayer bot)
        {
            RoomControll.RoomDataList.RemoveAll(room => room.m_RoomData.m_UUID == uuid);
            bot.m_roomUUID = string.Empty;
        }
    }
}
