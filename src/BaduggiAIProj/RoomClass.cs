/*
 * Plain data holders for a game room, with its players, cards, state and betting total, and for
 * one seated player's profile and state.
 */
using System;
using System.Collections.Generic;

namespace BaduggiAIProj
{
    public class RoomData
    {
        public string m_UUID;//서버
        public int m_RoomType;//서버

        public string m_RoomName;//서버
        public int m_Stakes;//서버
        public int m_AdmissionGameMoney;//서버
        public string m_RoomMasterName;//서버
        public Dictionary<int, List<string>> m_CardList;//서버
        public eRoomState m_State;//서버

        public List<RoomPlayerData> m_RoomPlayerDataList;
        public long m_GameBettingMoney;//서버
        /// <summary>
        /// m_RoomPlayerDataList, m_isRealUser and m_RoundState carry no server marker, unlike the
        /// other room fields.
        /// </summary>
        public bool m_isRealUser;
        public RoundState m_RoundState;
    }

    [Serializable]
    public class RoomPlayerData
    {
        public string str_user_id;
        public int n_id;
        public string str_nickname;
        public int n_avata;
        public int n_level;
        public int n_star_level;
        public float f_star_gauge;
        public long n_money;
        public UserState n_state;
        public int n_index;
    }
}
