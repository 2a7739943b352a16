/*
 * Builds the bot players from a settings table, keeps them in one static dictionary shared with
 * other classes, and starts them. The constructor resets the stop flag, loads the data file,
 * stores the settings and calls ShowPlayer. GetData and RemovePlayer later work on that same
 * dictionary.
 */
using SocketIO;
using System;
using System.Collections.Generic;
using BaduggiAIProj.Object; 


namespace BaduggiAIProj.Controller
{
    public class PlayerControll
    {
        /// <summary>
        /// Shared by all instances; ShowPlayer clears it, so players built by an earlier instance
        /// are dropped.
        /// </summary>
        public static Dictionary<string, AIPlayer> m_SocketList;
        public static bool g_AllStop = false;
        public int m_MaxAiData; // 현재 서버에 접속할 수 있는 수량

        JSONObject m_AiDataJson;
        private Dictionary<int, int[]> m_BotSettingData;

        public PlayerControll(Dictionary<int, int[]> keyValuePairs)
        {
            g_AllStop = false;
            Init();
            m_BotSettingData = keyValuePairs;
            ShowPlayer();
        }

        void Init()
        {
            if (m_SocketList == null)
                m_SocketList = new Dictionary<string, AIPlayer>();

            // Read once per instance until Clear resets it; m_MaxAiData becomes the top-level
            // entry count of the file's JSON.
            if (m_AiDataJson == null)
            {
                string jsonInfoData = System.IO.File.ReadAllText("Resources/AiPlayerData.json");
                m_AiDataJson = new JSONObject(jsonInfoData);
                m_MaxAiData = m_AiDataJson.Count;
            }
        }

        public void ShowPlayer()
        {
            Init();
            if (m_SocketList != null)
                m_SocketList.Clear();

            int cal_AiLevelNumber = 0;
            // Each value is [first index, count]: {7: [5, 2]} makes btest005 and btest006, with
            // key 7 as the last argument. The fourth argument is 30 plus the entry's position in
            // enumeration order. An id repeated across entries makes Add throw.
            foreach (var v in m_BotSettingData)
            {
                for (int i = 0; i < v.Value[1]; i++)
                {
                    int playerIndex = v.Value[0] + i;
                    string id = "btest" + playerIndex.ToString("D3");

                    AIPlayer player = new AIPlayer(id, "123456", 1, 30 + cal_AiLevelNumber, v.Key);

                    m_SocketList.Add(player.m_ID, player);
                }
                cal_AiLevelNumber++; 
            }

            if (!Singleton<MainFrame>.isInstance)
                Singleton<MainFrame>.Instance.ToString();

            foreach (var v in m_SocketList)
                v.Value.Start();

        }
        public void RemovePlayer(string nickName)
        {
            m_SocketList[nickName] = null;
            m_SocketList.Remove(nickName);
        }

        public void Clear()
        {
            m_AiDataJson = null;
            m_SocketList.Clear();
        }

        /// <summary>
        /// Returns the first player whose user object has this mem_n_id, skipping players that have
        /// no user object yet; returns null when none match.
        /// </summary>
        public static AIPlayer GetData(int id)
        {
            foreach (var v in m_SocketList)
            {
                if (v.Value.m_UserObject == null)
                    continue;
                if (v.Value.m_UserObject.mem_n_id.Equals(id))
                    return v.Value;
            }

            return null;
        }
    }
}
