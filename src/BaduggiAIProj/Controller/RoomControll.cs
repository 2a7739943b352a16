/*
 * Keeps a static list of rooms built from socket events, along with the cards dealt in each one.
 * SendRoom creates a room the first time its uuid is seen and otherwise reuses it, rebuilding its
 * seat list from the event. Recv_Game_Start then marks that room as playing and records every
 * seat's hand, so a room should already be in RoomDataList before a game start arrives. Both
 * methods write room uuid, scene state or AI level into matching bots in
 * PlayerControll.m_SocketList, and the FindRoom and GetArrayUser lookups read the list back.
 */
using System.Collections.Generic;

using BaduggiAIProj.Object;
using BaduggiAIProj.RecvData;
using SocketIO;

namespace BaduggiAIProj.Controller
{
    /// <summary>
    /// 방 컨트롤러
    /// </summary>
    public class RoomControll : Singleton<RoomControll>
    {
        /// <summary>
        /// Pairs a room's seat data with the hands recorded at its latest game start.
        /// </summary>
        public class RoomDataGroup
        {
            public RoomData m_RoomData;
            public List<array_users> m_ArrayUserList;
        }

        public static List<RoomDataGroup> RoomDataList = new List<RoomDataGroup>();
        /// <summary>
        /// 서버로부터 룸 데이터를 받아서 파싱
        /// </summary>
        public void SendRoom(SocketIOEvent e, bool isMake)
        {
            // Key names for a room update; isMake switches to the short names a make event uses.
            // The state key is "n_state" either way.
            string uuid_str = "str_uuid";
            string name = "str_name";
            string roomType = "n_room_type";
            string admissionGame = "n_admission_game_money"; 
            string stakes = "n_stakes"; 
            string masterName = "str_masterName"; 
            string state = "n_state";

            if (isMake)
            {
                uuid_str = "uuid";
                name = "name";
                roomType = "room_type";
                admissionGame = "admission_game_money"; 
                stakes = "stakes"; 
                masterName = "mem_nickname"; 
                state = "n_state";
            }
            
            // Room identity is the uuid string; a miss on a non-make event is only logged, and the
            // room is still created below.
            RoomDataGroup beforeRoom = FindRoom(e.data.GetField(uuid_str).str);
            if (beforeRoom == null && !isMake)
            {
                Debug.Log("찾을 수 없음.  " + e.data.GetField(uuid_str).str);
            }

            // 만약 이 방이 없는 경우라면 만들어줘야 하는거다.....

            if (beforeRoom == null)
            {
                // Name, type, money, stakes and master are read only when the room is new; a known
                // room keeps its first values for these.
                beforeRoom = new RoomDataGroup
                {
                    m_RoomData = new RoomData
                    {
                        m_RoomPlayerDataList = new List<RoomPlayerData>()
                    },
                    m_ArrayUserList = new List<array_users>()
                };

                e.data.GetField(ref beforeRoom.m_RoomData.m_UUID, uuid_str);
                e.data.GetField(ref beforeRoom.m_RoomData.m_RoomName, name);
                e.data.GetField(ref beforeRoom.m_RoomData.m_RoomType, roomType);
                e.data.GetField(ref beforeRoom.m_RoomData.m_AdmissionGameMoney, admissionGame);
                e.data.GetField(ref beforeRoom.m_RoomData.m_Stakes, stakes);
                e.data.GetField(ref beforeRoom.m_RoomData.m_RoomMasterName, masterName);

                // When the master name is a bot id, that bot is tied to this room and moved to the
                // Room scene.
                if( PlayerControll.m_SocketList.ContainsKey(beforeRoom.m_RoomData.m_RoomMasterName))
                {
                    PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_roomUUID = beforeRoom.m_RoomData.m_UUID;
                    PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_SceneState = SceneState.Room;
                }

                RoomDataList.Add(beforeRoom);
            }


            // 만약 플레이어가 들어온 경우를 처리해줌.........................

            bool isPlay = false;
            // The seat list is rebuilt from scratch on every event; if the room is already in
            // GAME_PLAY, the incoming seats below are forced to WAIT instead of taking their sent
            // state.
            if (beforeRoom.m_RoomData.m_RoomPlayerDataList != null)
            {
                if( beforeRoom.m_RoomData.m_State == eRoomState.GAME_PLAY)
                {
                    isPlay = true;
                }
                beforeRoom.m_RoomData.m_RoomPlayerDataList.Clear();
            }
            else
                beforeRoom.m_RoomData.m_RoomPlayerDataList = new List<RoomPlayerData>();

            

            // 만약 방을 처음 만든 경우라면
            if (isMake)
            {
                // The master's seat is copied from the bot's own user object at index 0, so on a
                // make event the master name must be a key of m_SocketList or the indexer throws
                // KeyNotFoundException.
                RoomPlayerData data = new RoomPlayerData();
                data.str_user_id = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_str_user_id;
                data.str_nickname = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_str_nickname;
                data.n_id = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_n_id;
                data.n_avata = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_n_avata;
                data.n_star_level = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_n_star_level;
                data.f_star_gauge = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_f_star_gauge;
                data.n_money = PlayerControll.m_SocketList[beforeRoom.m_RoomData.m_RoomMasterName].m_UserObject.mem_n_money;
                data.n_state = UserState.WAIT;
                data.n_index = 0;

                // 실제 유저가 있니??
                beforeRoom.m_RoomData.m_isRealUser = false;

                beforeRoom.m_RoomData.m_RoomPlayerDataList.Add(data);
            }

            e.data.GetField(ref beforeRoom.m_RoomData.m_isRealUser, "real_user");
            // Each seat is parsed into a fresh RoomPlayerData; a seat whose user id is a bot key
            // also points that bot at this room.
            if (e.data.HasField("array_users"))
            {
                for (int i = 0; i < e.data["array_users"].Count; i++)
                {
                    int userState = 0;

                    JSONObject userJson = e.data["array_users"][i];
                    RoomPlayerData data = new RoomPlayerData();

                    userJson.GetField(ref data.str_user_id, "str_user_id");
                    userJson.GetField(ref data.n_id, "n_id");
                    userJson.GetField(ref data.str_nickname, "str_nickname");
                    userJson.GetField(ref data.n_avata, "n_avata");
                    userJson.GetField(ref data.n_level, "n_level");
                    userJson.GetField(ref data.n_star_level, "n_star_level");
                    userJson.GetField(ref data.f_star_gauge, "f_star_gauge");
                    userJson.GetField(ref data.n_money, "n_money");
                    userJson.GetField(ref userState, "n_state");
                    if(isPlay)
                    {
                        data.n_state = UserState.WAIT;
                    }
                    else
                    {
                        data.n_state = (UserState)userState;
                    }
                    
                    userJson.GetField(ref data.n_index, "n_index");
                    if (PlayerControll.m_SocketList.ContainsKey(data.str_user_id))
                    {
                        PlayerControll.m_SocketList[data.str_user_id].m_roomUUID = beforeRoom.m_RoomData.m_UUID;
                    }
                    JsonReader.FromJson<RoomPlayerData>(e.data["array_users"][i]);

                    // Sorting by n_index after each add keeps the list in seat order, e.g. indices
                    // 2, 0, 1 end as 0, 1, 2; List.Sort does not keep the relative order of equal
                    // indices.
                    beforeRoom.m_RoomData.m_RoomPlayerDataList.Add(data);

                    // 여기서 자동 정렬을 해준다...
                    beforeRoom.m_RoomData.m_RoomPlayerDataList.Sort(delegate (RoomPlayerData a, RoomPlayerData b) { return a.n_index.CompareTo(b.n_index); });


                    int n_state = 0;
                    e.data.GetField(ref n_state, state);
                }
            }
        }

        /// <summary>
        /// Expects "array_users" to have at least one entry: the room is found by "mem_str_uuid",
        /// or else as the room whose players include the first seat's n_id.
        /// </summary>
        public void Recv_Game_Start(SocketIOEvent e)
        {
            string room_id = e.data.GetField("mem_str_uuid").str;

            int nid = (int)e.data.GetField("array_users")[0]["n_id"].n;

            RoomDataGroup beforeRoom = FindRoom(room_id);
            if (beforeRoom == null)
            {
                beforeRoom = RoomDataList.Find(x => x.m_RoomData != null && x.m_RoomData.m_RoomPlayerDataList.Find(user => user.n_id.Equals(nid)) != null);
            }
            
            // The hand list is emptied first so that only this deal's cards remain.
            if (beforeRoom.m_ArrayUserList == null)
                beforeRoom.m_ArrayUserList = new List<array_users>();
            else
                beforeRoom.m_ArrayUserList.Clear();

            // The room and every seat already in it switch to GAME_PLAY; while the room stays in
            // that state, SendRoom forces incoming seats to WAIT.
            beforeRoom.m_RoomData.m_State = eRoomState.GAME_PLAY;
            beforeRoom.m_RoomData.m_RoomPlayerDataList.ForEach((x) => x.n_state = UserState.GAME_PLAY);

            foreach (JSONObject user in e.data.GetField("array_users").list)
            {
                int id = 0;
                string userID = string.Empty;
                user.GetField(ref id, "n_id");
                user.GetField(ref userID, "str_user_id");

                // Only a bot of the table takes the level; a real user's hand is kept all the same.
                bool isBot = PlayerControll.m_SocketList.ContainsKey(userID);
                if (isBot)
                {
                    // The bot's level is read from "n_ai_grade" and then lowered by one, so a sent
                    // 3 is stored as 2.
                    user.GetField(ref PlayerControll.m_SocketList[userID].m_AiLevel, "n_ai_grade");

                    PlayerControll.m_SocketList[userID].m_AiLevel--;
                }

                // Cards are copied as strings in their sent order; only bots get a nickname, so a
                // real user's entry keeps a null nickname.
                array_users userCards = new array_users();
                userCards.m_target_str_id = userID;
                if (isBot) userCards.m_target_str_nickname = PlayerControll.m_SocketList[userID].m_UserObject.mem_str_nickname;
                userCards.m_CardList = new List<string>();

                for (int i=0; i<user.GetField("array_holding_cards").Count; i++)
                {
                    string card = user.GetField("array_holding_cards")[i].str;
                    userCards.m_CardList.Add(card);
                }

                beforeRoom.m_ArrayUserList.Add(userCards);
            }
        }

        /// <summary>
        /// Exact match on the uuid string; returns the first match or null.
        /// </summary>
        public RoomDataGroup FindRoom(string room_uuid)
        {
            return RoomDataList.Find(x => x.m_RoomData.m_UUID == room_uuid);
        }

        /// <summary>
        /// Returns the first room whose seats include this numeric user id, or null.
        /// </summary>
        public RoomDataGroup FindRoom(int user_id)
        {
            return RoomDataList.Find(x => x.m_RoomData.m_RoomPlayerDataList.Find(user => user.n_id.Equals(user_id)) != null);
        }

        /// <summary>
        /// Finds the first room seating this string user id and returns that room's own list of
        /// recorded hands, not a copy; returns null when no room seats the id.
        /// </summary>
        public List<array_users> GetArrayUser(string strID)
        {
            RoomDataGroup beforeRoom = RoomDataList.Find(user => user.m_RoomData.m_RoomPlayerDataList.Find(x => x.str_user_id.Equals(strID)) != null);

            if (beforeRoom == null)
                return null;

            return beforeRoom.m_ArrayUserList;
        }


        }
}
