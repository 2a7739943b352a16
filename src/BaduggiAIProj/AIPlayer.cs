/*
 * Runs one scripted bot account for a Baduggi game server by turning socket events into state
 * changes and driving a timed behaviour tree. RecvPacket gets every event for this bot. It
 * dispatches by event name to handlers that update the shared static tables
 * PlayerControll.m_SocketList and RoomControll.RoomDataList, or set the bot's scene, lobby and
 * room states. Init_Ai builds a tree whose lobby or room branch is chosen on each tick by
 * m_SceneState, so the handlers steer the bot by flipping those states. Start must run before
 * Login, since Login sends through the SocketManager that Start creates. AiEventClass is the base
 * for the per-step actions the frames run.
 */
using BaduggiAIProj.Controller;
using BaduggiAIProj.Object;
using BaduggiAIProj.RecvData;
using BaduggiAIProj;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BaduggiAIProj
{
    /// <summary>
    /// One bot account: its login data, channel range, server-side user record, current room and
    /// the AI tree that acts for it.
    /// </summary>
    public class AIPlayer
    {
        /// <summary>
        /// Account id, sent as account_id at login and as str_account_id when joining a room.
        /// </summary>
        public string m_ID;
        public string m_Password;
        /// <summary>
        /// Index into Channel and the minimum-money table. The constructor sets it and m_MaxChannel
        /// to the same value. It is also passed to ThreadControll.StartThread with the frame.
        /// </summary>
        public int m_MinChannel;
        public int m_MaxChannel;
        public int m_RoomType;
        /// <summary>
        /// Stays null until responseSocketLogin creates it in CreatePlayer. Most handlers return
        /// early while it is null.
        /// </summary>
        public userObject m_UserObject;
        /// <summary>
        /// UUID of the room the bot sits in. Join and make events set it, and leaving clears it to
        /// an empty string.
        /// </summary>
        public string m_roomUUID;

        public int m_AiLevel;

        public SocketManager m_SocketManager;
        public AI.AiNode m_RootNode;
        public AI.AiFrame m_Frame;
        public SceneState sceneState;

        public CLobbyFrame m_LobbyFrame;
        public CRoomFrame m_RoomFrame;

        /// <summary>
        /// Static, so one dictionary keyed by room UUID is shared by every bot in the process. Each
        /// logging event prints all of it.
        /// </summary>
        private static Dictionary<string, TestLog> m_Logs = new Dictionary<string, TestLog>();

        /// <summary>
        /// Per-room trace that is printed as JSON: the seat order at game start, then each betting
        /// turn tagged START_ or PLAYING_ with its user id.
        /// </summary>
        [Serializable]
        public class TestLog
        {
            public List<string> m_StringID;
            public List<string> m_BettingUser;
            public TestLog()
            {
                m_StringID = new List<string>();
                m_BettingUser = new List<string>();
            }
        }


        #region Event Packets
        public bool isNotHalf = false;
        /// <summary>
        /// Entry point set as the SocketManager callback in Start. Several cases return before
        /// their handler unless the event names this socket's own player, so when many bots share a
        /// room only the named one acts.
        /// </summary>
        public void RecvPacket(SocketIO.SocketIOEvent e)
        {
            Debug.Log($"Event : {e.name} \n Data : {e.data}");
            switch (e.name)// 이벤트. 
            {
                #region TestLogList
                // Only the bot in the first slot of array_users creates the room's log, so each
                // room gets one entry per game. A repeat of the same room UUID replaces the old
                // entry.
                case "ntStartPlay": // 게임시작 알림
                    // Reads n_id of element 0 before the null check below, so an empty array_users
                    // fails here.
                    int n_id = (int)e.data.GetField("array_users")[0]["n_id"].n;
                    if (m_SocketManager.player.m_UserObject == null) return;
                    if (!(m_SocketManager.player.m_UserObject.mem_n_id == n_id)) return;
                    TestLog log = new TestLog();
                    foreach (var obj in e.data.GetField("array_users").list)
                    {
                        string strID = string.Empty;
                        obj.GetField(ref strID, "str_user_id");
                        log.m_StringID.Add(strID);
                    }

                    // Keyed by mem_str_uuid from the event, not by m_roomUUID. The betting cases
                    // below look the entry up by m_roomUUID.
                    if (m_Logs.ContainsKey(e.data.GetField("mem_str_uuid").str)) m_Logs[e.data.GetField("mem_str_uuid").str] = log;
                    else m_Logs.Add(e.data.GetField("mem_str_uuid").str, log);

                    // Each time, the whole shared log is printed for every room, not only for the
                    // one that changed.
                    Singleton<LogManager>.Instance.Output("LOG START", true);
                    foreach (var pair in m_Logs)
                    {
                        string Text = $"ROOM : {pair.Key} \nDATA : {JsonReader.ToJson(pair.Value)}";
                        Singleton<LogManager>.Instance.Output(Text);
                    }

                    // Game-start handling beyond logging belongs to RoomControll and runs only for
                    // the first-seat bot.
                    Singleton<RoomControll>.Instance.Recv_Game_Start(e);
                    break;

                case "ntStartBetting": // 첫 배팅시작
                    // The id is read before the null check on m_UserObject, but it is used only
                    // after that check.
                    string firstStringID = e.data.GetField("str_start_bet_user_id").str;
                    if (m_SocketManager.player.m_UserObject == null) return;
                    if (!(m_SocketManager.player.m_UserObject.mem_str_user_id == firstStringID)) return;

                    // The entry exists only when a bot sat first at ntStartPlay; a room whose first
                    // seat is a real user has none, and its bets are not logged.
                    if (m_Logs.ContainsKey(m_SocketManager.player.m_roomUUID)) m_Logs[m_SocketManager.player.m_roomUUID].m_BettingUser.Add($"START_{firstStringID}");

                    Singleton<LogManager>.Instance.Output("LOG START", true);
                    foreach (var pair in m_Logs)
                    {
                        string Text = $"ROOM : {pair.Key} \nDATA : {JsonReader.ToJson(pair.Value)}";
                        Singleton<LogManager>.Instance.Output(Text);
                    }
                    // Reached only when this socket's player is the starting bettor, so
                    // First_Betting_User finds a bot by that id.
                    First_Betting_User(e);
                    break;

                // Sent for each later turn. The same player filter applies, so only the bot whose
                // turn it is moves its room frame.
                case "ntNextBettingUserId": // 이후 배팅시작
                    string str_next_bet_user_id = string.Empty;
                    e.data.GetField(ref str_next_bet_user_id, "str_next_bet_user_id");
                    if (m_SocketManager.player.m_UserObject == null) return;
                    if (!(m_SocketManager.player.m_UserObject.mem_str_user_id == str_next_bet_user_id)) return;

                    // As at the start of betting, a room with no log entry is not logged.
                    if (m_Logs.ContainsKey(m_SocketManager.player.m_roomUUID)) m_Logs[m_SocketManager.player.m_roomUUID].m_BettingUser.Add($"PLAYING_{str_next_bet_user_id}");

                    Singleton<LogManager>.Instance.Output("LOG START", true);
                    foreach (var pair in m_Logs)
                    {
                        string Text = $"ROOM : {pair.Key} \nDATA : {JsonReader.ToJson(pair.Value)}";
                        Singleton<LogManager>.Instance.Output(Text);
                    }
                    Next_Betting_User(e);
                    break;
                #endregion

                #region RoomNumber
                // Round_Start does its own filtering on the round's starting user rather than
                // being filtered here.
                case "ntStartRound": // 라운드 시작 // 이벤트. 배팅시 체인지 카드 시작 // 라운드 시작시 채인지 카드 하라고 보낸다.

                    Round_Start(e);
                    break;
                // Not filtered by player. Every bot that gets the event updates the shared card
                // data.
                case "ntChangeCard": // 체인지 카드 시
                    Card_Change_Info(e);
                    break;
                #endregion

                #region FirstEvents // 맨 처음 이벤트. 메이크룸, 조인룸
                // Only the room creator's bot is updated, and Make_Room ignores events for unknown
                // nicknames.
                case "responseCreateRoom":// 메이크룸 실행시
                    Make_Room(e);
                    break;
                // Handled for every joiner, bot or not, because Join_Room always forwards the
                // event to RoomControll.
                case "ntJoinRoom": //  조인룸 실행시
                    Join_Room(e);
                    break;

                #endregion

                #region GameEnd
                case "ntGameEnd": // 게임 끗
                    End_Game(e);
                    break;
                #endregion

                #region 재화//get
                case "renwalData": //재화 얻어오기
                    Renwal_Data(e);
                    break;
                #endregion

                case "ntGameOut":
                    Exit_Room(e);
                    break;

                case "ntMoveRoom": // 방을 나갈 때 메세지가 들어옴
                    Move_Room(e);
                    break;

                // Updates the cached money of whichever local bot placed the bet, not only this
                // one.
                case "ntBetting":
                    Betting_info(e);
                    break;

                case "ai_renewal_user":
                    RealUserData(e);
                    break;

                case "broadCastDeleteRoom":
                    DeleteRoom(e);
                    break;

                case "responseError":
                    Error(e);
                    break;

                // The id inside the event picks the bot, so this socket's object does not need to
                // be the one that logged in.
                case "responseSocketLogin":

                    LoginSuccess(e);
                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Completes the login: finds the bot by str_userid in PlayerControll.m_SocketList and
        /// builds its user record, which also starts its AI.
        /// </summary>
        private void LoginSuccess(SocketIO.SocketIOEvent e)
        {
            Debug.Log("Socket : responseSocketLogin : " + e.data.Print());
            string id = string.Empty;
            e.data.GetField(ref id, "str_userid");
            if (PlayerControll.m_SocketList.ContainsKey(id))
            {
                PlayerControll.m_SocketList[id].CreatePlayer(e.data); // 소켓 리스트에 유저 재화 정보 넣기

            }
            else
            {
                // A blocking message box, so this event's handling waits until someone closes it.
                MessageBox.Show("No User" + id);

            }


        }
        /// <summary>
        /// Turns ret_code into eRetCode. A failed room join is dropped without a box, and every
        /// other code shows a blocking message naming the account.
        /// </summary>
        private void Error(SocketIO.SocketIOEvent e)
        {
            int retCode = 0;
            string accountID = string.Empty;
            e.data.GetField(ref retCode, "ret_code");
            e.data.GetField(ref accountID, "mem_str_user_id");
            eRetCode code = (eRetCode)retCode;
            Debug.LogError($"Socket : responseError : {code}");
            if (code == eRetCode.FAIL_JOIN_ROOM)
            {
                return;
            }
            MessageBox.Show($"Error : {code}\n User:{accountID}");

        }

        /// <summary>
        /// Drops every RoomControll entry with the broadcast UUID. Bots still holding that UUID in
        /// m_roomUUID are not changed here.
        /// </summary>
        private void DeleteRoom(SocketIO.SocketIOEvent e)
        {
            string room_uuid = string.Empty;
            e.data.GetField(ref room_uuid, "mem_str_uuid");

            RoomControll.RoomDataList.RemoveAll((room) => room.m_RoomData.m_UUID == room_uuid);
        }

        /// <summary>
        /// Flags the room as holding a real user. An unknown UUID is ignored.
        /// </summary>
        private void RealUserData(SocketIO.SocketIOEvent e)
        {
            string room_uuid = string.Empty;
            e.data.GetField(ref room_uuid, "str_room_uuid");

            RoomControll.RoomDataGroup room = Singleton<RoomControll>.Instance.FindRoom(room_uuid);
            if (room != null)
            {
                room.m_RoomData.m_isRealUser = true;
            }
        }

        /// <summary>
        /// Finds the first local bot whose mem_n_id matches n_id and stores its new balance. Bots
        /// whose user record is still null are skipped.
        /// </summary>
        private void Betting_info(SocketIO.SocketIOEvent e)
        {
            int player_id = 0;
            string big_user_money = string.Empty;
            e.data.GetField(ref player_id, "n_id");
            e.data.GetField(ref big_user_money, "big_user_money");

            foreach (var user in PlayerControll.m_SocketList)
            {
                if (user.Value.m_UserObject == null)
                {
                    continue;
                }

                if (user.Value.m_UserObject.mem_n_id == player_id)
                {
                    // The money comes as a string and is parsed as a double, then truncated. For
                    // example "1500.7" becomes 1500.
                    user.Value.m_UserObject.mem_n_money = (long)double.Parse(big_user_money);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles this bot being moved out of its room. It returns to the lobby, asks at once to
        /// join another room at a stake from GetMinimumAmount, and leaves the room table.
        /// </summary>
        private void Move_Room(SocketIO.SocketIOEvent e) // 이벤트. 방을 나갈때 
        {
            Debug.Log("MOVEROOM : " + e.data.Print());
            int nID = 0;
            bool b_is_move_room = false;
            bool b_is_realUser = false;
            e.data.GetField(ref nID, "n_id");
            e.data.GetField(ref b_is_move_room, "b_is_move_room");
            e.data.GetField(ref b_is_realUser, "b_is_realUser");


            // Only the bot whose own mem_n_id equals n_id goes on. Events about other players are
            // ignored here.
            if (m_SocketManager.player.m_UserObject == null) return;
            if (!(m_SocketManager.player.m_UserObject.mem_n_id == nID)) return;

            // Nothing happens unless b_is_move_room is true.
            if (b_is_move_room)
            {
                foreach (var user in PlayerControll.m_SocketList)
                {

                    if (user.Value.m_UserObject == null)
                    {
                        continue;
                    }

                    if (user.Value.m_UserObject.mem_n_id == nID)
                    {
                        user.Value.m_roomUUID = string.Empty;
                        user.Value.m_SceneState = SceneState.Lobby;
                        // Picks a stake from the bot's channel range and money. The join request
                        // below uses the stake value, not the channel index.
                        int amount = user.Value.GetMinimumAmount();
                        // GetMinimumAmount returns -1 when money is too low for even the lowest
                        // channel, and then no request is sent.
                        if (amount != -1)
                        {
                            user.Value.m_SocketManager.Send("requestJoinRoom",
                            new KeyValuePair<string, string>("str_account_id", user.Value.m_ID),
                            new KeyValuePair<string, string>("room_type", GlobalStaticData.RoomType.ToString()),
                            new KeyValuePair<string, string>("stakes", amount.ToString()),
                            new KeyValuePair<string, string>("room_except", "")
                            );
                        }

                        break;
                    }
                }

                // Looks the room up by player id, the overload that takes an int, and removes
                // every entry with that id from its player list.
                RoomControll.RoomDataGroup room = Singleton<RoomControll>.Instance.FindRoom(nID);
                if (room != null)
                {

                    room.m_RoomData.m_RoomPlayerDataList.RemoveAll((user) => user.n_id.Equals(nID));

                    if (b_is_realUser) // 실제 유저면.
                    {
                        room.m_RoomData.m_isRealUser = false;
                    }

                }
            }

        }
        /// <summary>
        /// Handles a player leaving the game. If that player is a local bot, it is removed from its
        /// room, the room is dropped once empty, and the bot is reset to a fresh lobby AI.
        /// </summary>
        private void Exit_Room(SocketIO.SocketIOEvent e) // 이벤트. 다른 유저가 방을 나갈때
        {
            int nID = 0;
            string nickName = string.Empty;
            bool b_is_game_out = false;
            bool b_is_realUser = false;
            e.data.GetField(ref nID, "n_id");
            e.data.GetField(ref nickName, "str_user_id");

            e.data.GetField(ref b_is_game_out, "b_is_game_out");
            e.data.GetField(ref b_is_realUser, "b_is_realUser");

            // Nothing happens unless b_is_game_out is true.
            if (b_is_game_out)
            {
                foreach (var ai in PlayerControll.m_SocketList)
                {
                    if (ai.Value.m_UserObject == null)
                    {
                        continue;
                    }
                    // A negative n_id means the leaver is matched by str_user_id against the bots'
                    // nicknames instead of by id.
                    if (nID > -1)
                    {
                        if (ai.Value.m_UserObject.mem_n_id == nID)
                        {
                            // The room is found through the bot's own m_roomUUID, so the bot must
                            // still hold it. UserOut clears it afterwards, which is why it runs
                            // last.
                            int roomIndex = RoomControll.RoomDataList.FindIndex((x) => x.m_RoomData.m_UUID == ai.Value.m_roomUUID);
                            if (roomIndex != -1)
                            {
                                RoomControll.RoomDataGroup roomDataGroup = RoomControll.RoomDataList[roomIndex];
                                int playerIndex = roomDataGroup.m_RoomData.m_RoomPlayerDataList.FindIndex(x => x.n_id == nID);
                                if (playerIndex > -1)
                                {
                                    roomDataGroup.m_RoomData.m_RoomPlayerDataList.RemoveAt(playerIndex);
                                    // Deleting the room when its last player leaves keeps
                                    // RoomDataList free of empty rooms. With an index, the removal
                                    // must happen before any later search.
                                    if (roomDataGroup.m_RoomData.m_RoomPlayerDataList.Count == 0)
                                    {
                                        RoomControll.RoomDataList.RemoveAt(roomIndex);
                                    }
                                }
                            }
                            UserOut(ai.Value);
                            break;
                        }
                    }
                    else
                    {
                        // Here str_user_id is compared with mem_str_nickname, both on the bot and
                        // on the room's players.
                        if (ai.Value.m_UserObject.mem_str_nickname == nickName)
                        {
                            int roomIndex = RoomControll.RoomDataList.FindIndex((x) => x.m_RoomData.m_UUID == ai.Value.m_roomUUID);
                            if (roomIndex != -1)
                            {
                                RoomControll.RoomDataGroup roomDataGroup = RoomControll.RoomDataList[roomIndex];
                                int playerIndex = roomDataGroup.m_RoomData.m_RoomPlayerDataList.FindIndex(x => x.str_nickname == nickName);
                                if (playerIndex > -1)
                                {
                                    roomDataGroup.m_RoomData.m_RoomPlayerDataList.RemoveAt(playerIndex);
                                    if (roomDataGroup.m_RoomData.m_RoomPlayerDataList.Count == 0)
                                    {
                                        RoomControll.RoomDataList.RemoveAt(roomIndex);
                                    }
                                }
                            }
                            UserOut(ai.Value);
                            break;
                        }
                    }

                }
                // A second pass by id also covers a leaver who is not a local bot, such as a real
                // user, and clears the room's real-user flag.
                RoomControll.RoomDataGroup room = Singleton<RoomControll>.Instance.FindRoom(nID);
                if (room != null)
                {

                    room.m_RoomData.m_RoomPlayerDataList.RemoveAll((user) => user.n_id.Equals(nID));

                    if (b_is_realUser) // 실제 유저면.
                    {
                        room.m_RoomData.m_isRealUser = false;
                    }

                }
            }


        }
        /// <summary>
        /// Resets a bot that left a room. StopAi must run before Init_Ai: StopAi nulls the frames,
        /// so in the other order it would wipe the new tree.
        /// </summary>
        private void UserOut(AIPlayer user)
        {
            // The room event is dropped before StopAi, because StopAi nulls m_RoomFrame and it
            // could no longer be reached after that.
            if (user.m_RoomFrame.aiEventClass != null)
            {
                user.m_RoomFrame.aiEventClass = null;
            }
            user.m_roomUUID = string.Empty;
            user.StopAi();
            user.Init_Ai();
            user.m_SceneState = SceneState.Lobby;

        }
        /// <summary>
        /// Applies a batch of balances. Each user in userList is matched against room players by
        /// str_user_id, and the first room holding them is updated.
        /// </summary>
        private void Renwal_Data(SocketIO.SocketIOEvent e)
        {
            for (int i = 0; i < e.data.GetField("userList").Count; i++)
            {
                JSONObject userItem = e.data.GetField("userList")[i];
                string str_user_id = string.Empty, str_n_money = string.Empty;
                userItem.GetField(ref str_user_id, "mem_str_user_id");
                userItem.GetField(ref str_n_money, "mem_n_money");
                // Fractions are truncated when cast to long, as in Betting_info.
                long n_money = (long)double.Parse(str_n_money);

                RoomControll.RoomDataGroup group = RoomControll.RoomDataList.Find((x) => x.m_RoomData != null && x.m_RoomData.m_RoomPlayerDataList.Find((user) => user.str_user_id.Equals(str_user_id)) != null);
                if (group != null)
                {
                    RoomPlayerData userData = group.m_RoomData.m_RoomPlayerDataList.Find((x) => x.str_user_id.Equals(str_user_id));
                    if (userData != null)
                    {
                        userData.n_money = n_money;
                    }
                    // The bot's own copy is updated only when the user is found in some room. A
                    // bot in no room keeps its old balance.
                    if (PlayerControll.m_SocketList.ContainsKey(str_user_id)) PlayerControll.m_SocketList[str_user_id].m_UserObject.mem_n_money = n_money;
                }
            }
        }

        /// <summary>
        /// Handles game end for the named bot only. It copies win and loss counts, money, reward
        /// and gauges into the user record, clears betting state and moves the bot's tree into the
        /// room scene.
        /// </summary>
        private void End_Game(SocketIO.SocketIOEvent e) // 이벤트. 게임 끗 // 게임 끗에서 해줄 것은 전적을 업데이트 해주고 // 룸 프레임으로 돌아갑니다.
        {
            string str_id = e.data.GetField("str_user_id").str;
            if (m_SocketManager.player.m_UserObject == null) return;
            if (!(m_SocketManager.player.m_UserObject.mem_str_user_id == str_id)) return;
            string str_room_uuid = e.data.GetField("str_room_uuid").str;
            string str_win_user_name = e.data.GetField("str_win_user_name").str;

            // The lookup uses the same id as the filter above, so the record updated is the one in
            // m_SocketList for that id.
            if (PlayerControll.m_SocketList.ContainsKey(str_id))
            {
                AIPlayer user = PlayerControll.m_SocketList[str_id];
                user.m_aiEvent = null; // 게임 끗의 이벤트는 아무것도 할게 없어요.

                user.m_SceneState = SceneState.Room;
                e.data.GetField(ref user.m_UserObject.mem_n_win, "n_win");
                e.data.GetField(ref user.m_UserObject.mem_n_lose, "n_lose");
                string str_money = string.Empty;
                e.data.GetField(ref str_money, "n_money");
                user.m_UserObject.mem_n_money = (long)double.Parse(str_money);
                string str_reward = string.Empty;
                // A null n_reward leaves the previous mem_n_reward in place.
                if (!e.data["n_reward"].IsNull)
                {
                    e.data.GetField(ref str_reward, "n_reward");
                    user.m_UserObject.mem_n_reward = (long)double.Parse(str_reward);
                }
                e.data.GetField(ref user.m_UserObject.mem_n_star_level, "n_star_level");
                e.data.GetField(ref user.m_UserObject.mem_f_key_gauge, "f_key_gauge");
                e.data.GetField(ref user.m_UserObject.mem_f_star_gauge, "f_star_gauge");
                e.data.GetField(ref user.m_UserObject.mem_f_bell_gauge, "f_bell_gauge");
                e.data.GetField(ref user.m_UserObject.mem_n_bell_count, "n_bell_count");
                // Betting money and the not-half flag are cleared, so no value carries into the
                // next game.
                user.m_RoomFrame.betting_money = 0; // 배팅 머니 초기화해줌.
                user.isNotHalf = false;



                // This guard keeps SetRoomState from running twice for the same game.
                if (user.m_RoomFrame.roomState != RoomState.GameEnd) // 나가는 경우가 있기 때문에 End 되었으면 넘기기 
                {
                    user.m_RoomFrame.roomState = RoomState.GameEnd;
                    user.m_RoomFrame.SetRoomState(RoomState.GameEnd, str_room_uuid, str_win_user_name);
                }
            }
        }

        /// <summary>
        /// Handles a join event. If the joiner is a local bot, it takes the room UUID, its lobby
        /// state goes back to None and it switches to the room scene.
        /// </summary>
        private void Join_Room(SocketIO.SocketIOEvent e) // 이벤트. 다른 사람이 방에 들어옴.
        {
            string mem_nickname = string.Empty;
            e.data.GetField(ref mem_nickname, "mem_nickname");
            // A joiner that is not a local bot, such as a real user, only updates the room.
            if (e.data.HasField("mem_nickname") && PlayerControll.m_SocketList.ContainsKey(mem_nickname))
            {
                AIPlayer user = PlayerControll.m_SocketList[mem_nickname];
                e.data.GetField(ref user.m_roomUUID, "str_uuid");
                if (user.m_LobbyFrame != null) user.m_LobbyFrame.m_LobbyState = LobbyState.None;
                user.m_aiEvent = null; // 조인 룸의 이벤트는 아무것도 할게 없어요.
                user.m_SceneState = SceneState.Room;
            }
            // Sent for every join, with false. Make_Room sends with true.
            Singleton<RoomControll>.Instance.SendRoom(e, false);
        }

        /// <summary>
        /// Handles a room the bot created. The bot takes the new UUID from uuid rather than
        /// str_uuid and enters the room scene.
        /// </summary>
        private void Make_Room(SocketIO.SocketIOEvent e) // 이벤트. 메이크 룸
        {
            string mem_nickname = string.Empty;
            e.data.GetField(ref mem_nickname, "mem_nickname");
            // Unlike Join_Room, an unknown creator returns before RoomControll is told about the
            // room.
            if (!e.data.HasField("mem_nickname")) return;
            if (!PlayerControll.m_SocketList.ContainsKey(mem_nickname)) return;
            AIPlayer user = PlayerControll.m_SocketList[mem_nickname];
            e.data.GetField(ref user.m_roomUUID, "uuid");

            user.m_aiEvent = null; // 메이크 룸의 이벤트는 아무것도 할게 없어요.
            user.m_SceneState = SceneState.Room;
            Singleton<RoomControll>.Instance.SendRoom(e, true);
        }


        /// <summary>
        /// Every change-card event first records the mover's new cards. Then, if the next user is a
        /// local bot, that bot's room frame is set to ChangeCard.
        /// </summary>
        private void Card_Change_Info(SocketIO.SocketIOEvent e)
        {
            string currentUser = e.data.GetField("currentUser").str;
            string nextUser = e.data.GetField("nextUser").str;

            // 여기는 계속 받는데 누가 체인지 했나 Data 계속 갈아 엎어 주기 

            ChangeData(e, currentUser);

            // 카드 변경 보내라는 사인받음 
            // An empty nextUser means no one is asked to change cards; a real user is left to
            // change its own.
            if (string.IsNullOrEmpty(nextUser) || !PlayerControll.m_SocketList.ContainsKey(nextUser)) return;
            // The bot's room frame is told to act only through this state. No packet is sent from
            // here.
            if (PlayerControll.m_SocketList[nextUser].m_RoomFrame.m_RoomState != RoomState.ChangeCard) PlayerControll.m_SocketList[nextUser].m_RoomFrame.m_RoomState = RoomState.ChangeCard;
        }
        /// <summary>
        /// Writes the mover's new cards into the room's cached player list. Any exception is caught
        /// and only the raw payload is logged, so a bad event never stops the dispatcher.
        /// </summary>
        private void ChangeData(SocketIO.SocketIOEvent e, string currentUser)
        {
            try
            {
                // 본인 데이터가 아니까 Count가 0일 경우도 있음 

                RoomControll.RoomDataGroup group = RoomControll.RoomDataList.Find((x) => x.m_RoomData.m_RoomPlayerDataList.Find((user) => user.str_user_id.Equals(currentUser)) != null);
                if (group == null)
                {
                    int id = 0;
                    e.data.GetField(ref id, "n_id");
                    group = RoomControll.RoomDataList.Find((x) => x.m_RoomData.m_RoomPlayerDataList.Find((user) => user.n_id.Equals(id)) != null);
                }
                // A room that is not found, or that has no user array yet, is skipped.
                if (group == null) return;
                if (group.m_ArrayUserList == null) return;
                array_users recv = group.m_ArrayUserList.Find(x => x.m_target_str_id.Equals(currentUser));
                // New cards are copied only when array_change_cards is non-empty. A pass with no
                // changes leaves the cached hand as it is.
                if (e.data["array_change_cards"].Count > 0)
                {
                    // Slots are filled in order. For example, two entries in array_new_Card
                    // overwrite m_CardList[0] and m_CardList[1], and the other slots stay as they
                    // were.
                    for (int i = 0; i < e.data["array_new_Card"].Count; i++)
                    {
                        string card = e.data["array_new_Card"][i].str;

                        recv.m_CardList[i] = card;
                    }

                }
            }
            catch
            {
                Debug.LogError(e.data.Print());
            }





        }
        /// <summary>
        /// Handles a round start for the bot that opens the round. It clears isNotHalf for every
        /// local bot in that room, marks the betting event's first send, stores the round number
        /// and puts the starter into ChangeCard.
        /// </summary>
        private void Round_Start(SocketIO.SocketIOEvent e) // 이벤트. 라운드가 시작. 
        {
            string str_round_start_user = string.Empty;
            string str_room_uuid = string.Empty;
            int n_round_count = 0;

            e.data.GetField(ref str_round_start_user, "str_round_start_user");
            e.data.GetField(ref n_round_count, "n_round_count");
            e.data.GetField(ref str_room_uuid, "str_room_uuid");

            if (m_SocketManager.player.m_UserObject == null) return;
            if (!(m_SocketManager.player.m_UserObject.mem_str_user_id == str_round_start_user)) return;
            // After the filter above this always holds for a bot that is registered. It guards the
            // dictionary indexing below.
            if (PlayerControll.m_SocketList.ContainsKey(str_round_start_user))
            {
                RoomControll.RoomDataGroup user = Singleton<RoomControll>.Instance.FindRoom(str_room_uuid);

                // Each local bot in the room gets its flag cleared, not only the starter, since
                // the starter's handler is the only one that passes the filter.
                foreach (var data in user.m_ArrayUserList)
                {
                    if (PlayerControll.m_SocketList.ContainsKey(data.m_target_str_id))
                    {
                        PlayerControll.m_SocketList[data.m_target_str_id].isNotHalf = false;
                    }
                }

                // 라운드 스타트를 보냄 // next_betting_user 필요
                CEventBetting aiEvent = PlayerControll.m_SocketList[str_round_start_user].m_RoomFrame.aiEventClass as CEventBetting;
                // The cast yields null when the room frame's current event is not a CEventBetting,
                // and then no flag is set.
                if (aiEvent != null) aiEvent.m_isSend1 = true;

                // The round count is cast straight to the RoundState enum, so the server numbers
                // must match the enum values.
                user.m_RoomData.m_RoundState = (RoundState)n_round_count;

                if (PlayerControll.m_SocketList[str_round_start_user].m_RoomFrame.m_RoomState != RoomState.ChangeCard) PlayerControll.m_SocketList[str_round_start_user].m_RoomFrame.m_RoomState = RoomState.ChangeCard;
            }
        }
        /// <summary>
        /// Chooses the next bettor's mode from this round's bets so far. No bets means an opening
        /// bet. Any call, not-half or ping means it must answer at n_betting_money. Any other mix
        /// is treated as an opening bet again.
        /// </summary>
        private void Next_Betting_User(SocketIO.SocketIOEvent e) // 이벤트. 다음 배팅. 반드시 배팅을 들어 가기 전에 들어 오는 것 카드 바꾸기를 했다면 다음 배팅 유저가 들어 옴 
        {
            string str_next_bet_user_id = string.Empty;
            e.data.GetField(ref str_next_bet_user_id, "str_next_bet_user_id");
            if (PlayerControll.m_SocketList.ContainsKey(str_next_bet_user_id))
            {
                AIPlayer user = PlayerControll.m_SocketList[str_next_bet_user_id];
                // The betting-info array is read again on each use rather than kept in a local.
                if (e.data.GetField("current_round_betting_infos").Count == 0) // 배팅리스트가 0이면 보내라는 사인. 배팅 들어가기 전에 Start
                {
                    user.m_RoomFrame.isBettingStart = true;
                    if (user.m_RoomFrame.m_RoomState != RoomState.BettingStart) user.m_RoomFrame.m_RoomState = RoomState.BettingStart;
                }
                else
                {
                    bool isPlaying = false;
                    // Each entry is read as a numeric eBettingCode. One matching code is enough to
                    // set isPlaying.
                    for (int i = 0; i < e.data.GetField("current_round_betting_infos").Count; i++)
                    {
                        int curbetType = (int)e.data.GetField("current_round_betting_infos")[i].n;
                        switch (curbetType)
                        {
                            case (int)eBettingCode.BETTING_CALL:
                            case (int)eBettingCode.BETTING_NOT_HALF:
                            case (int)eBettingCode.BETTING_PING:
                                isPlaying = true;
                                break;
                        }
                    }
                    if (isPlaying) // 콜을 하면 배팅중에 들어 옴 이 상태에서도 배팅 나타나기 
                    {
                        user.m_RoomFrame.isBettingStart = false;
                        // The amount to answer comes from n_betting_money as a string and is
                        // truncated to a long.
                        user.m_RoomFrame.betting_money = (long)double.Parse(e.data.GetField("n_betting_money").str);
                        if (user.m_RoomFrame.m_RoomState != RoomState.BettingPlaying) user.m_RoomFrame.m_RoomState = RoomState.BettingPlaying;
                    }
                    else
                    {
                        user.m_RoomFrame.isBettingStart = true;
                        if (user.m_RoomFrame.m_RoomState != RoomState.BettingStart) user.m_RoomFrame.m_RoomState = RoomState.BettingStart;
                    }
                }

            }
            else
            {
                Debug.LogError("유저를 찾을 수 없음 : " + str_next_bet_user_id);
            }
        }
        /// <summary>
        /// Puts the starting bettor's room frame into BettingStart with isBettingStart set. An
        /// unknown id is only logged.
        /// </summary>
        private void First_Betting_User(SocketIO.SocketIOEvent e) // 이벤트. 첫 배팅 시작
        {
            string str_start_bet_user_id = e.data.GetField("str_start_bet_user_id").str;
            if (PlayerControll.m_SocketList.ContainsKey(str_start_bet_user_id))
            {
                AIPlayer user = PlayerControll.m_SocketList[str_start_bet_user_id];
                user.m_RoomFrame.isBettingStart = true;
                if (user.m_RoomFrame.m_RoomState != RoomState.BettingStart) user.m_RoomFrame.m_RoomState = RoomState.BettingStart;
            }
            else
            {
                Debug.LogError("유저를 찾을 수 없음 : " + str_start_bet_user_id);
            }
        }
        #endregion
        /// <summary>
        /// Wraps the public sceneState field. The tree's branch checks read it on every tick.
        /// </summary>
        public SceneState m_SceneState
        {
            get
            {
                return sceneState;
            }
            set
            {
                sceneState = value;
            }
        }
        /// <summary>
        /// Called at login to rebuild the user record from the server data and start a new AI tree.
        /// </summary>
        public void CreatePlayer(JSONObject data)
        {
            isNotHalf = false;
            m_UserObject = new userObject(data);
            Init_Ai();
        }
        /// <summary>
        /// Creates this bot's socket and routes every received event to RecvPacket. Login and all
        /// sends depend on it.
        /// </summary>
        public void Start()
        {
            m_SocketManager = new SocketManager(this);
            m_SocketManager.m_Callback = RecvPacket;
        }

        /// <summary>
        /// Sends the login request. The answer comes back as responseSocketLogin and ends in
        /// CreatePlayer.
        /// </summary>
        public void Login()
        {

            m_SocketManager.Send("requestSocketLogin",
            new KeyValuePair<string, string>("account_id", m_ID),
            new KeyValuePair<string, string>("password", m_Password),
            new KeyValuePair<string, string>("room_type", m_RoomType.ToString()));
        }

        private object sceneObject = new object();
        /// <summary>
        /// Builds new lobby and room frames and a tree whose root branches on m_SceneState. It
        /// wraps the tree in an AiFrame marked to run and hands it to ThreadControll. Each call
        /// replaces the previous frames.
        /// </summary>
        public void Init_Ai()
        {
            m_RootNode = new AI.AiNode(CheckLive);
            m_LobbyFrame = new CLobbyFrame(this);
            m_RoomFrame = new CRoomFrame(this);
            // Lobby action. Any leftover room event is dropped. With no lobby event pending,
            // lobbyState goes back to None so the lobby checks below can pick a new action.
            AI.AiNode Lobby = new AI.AiNode(() =>
             {
                 if (m_RoomFrame != null)
                 {
                     if (m_RoomFrame.aiEventClass != null)
                     {
                         m_RoomFrame.aiEventClass = null;
                     }
                 }
                 if (m_LobbyFrame != null && m_LobbyFrame.m_aiEvent == null)
                 {
                     m_LobbyFrame.lobbyState = LobbyState.None;
                     return;
                 }
                 m_LobbyFrame.Frame(m_LobbyFrame.lobbyState);
             });
            // The room branch simply runs CRoomFrame.Frame. The handlers choose what it does by
            // setting m_RoomState.
            AI.AiNode Room = new AI.AiNode(m_RoomFrame.Frame);
            // Only the branch whose condition matches the current scene is linked. A scene other
            // than Lobby or Room gives neither.
            m_RootNode.AddNext(Lobby, () => m_SceneState == SceneState.Lobby);

            // The lobby branches are chained. Jackpot bell, jackpot key, join, make, safe and
            // reward are tried in that order, each behind its own check.
            Lobby.AddNext(new AI.AiNode(() => m_LobbyFrame.Frame(LobbyState.Jackpot_Bell)), IsJackpot_Bell)
                .AddNext(new AI.AiNode(() => m_LobbyFrame.Frame(LobbyState.Jackpot_Key)), IsJackpot_Key)
                .AddNext(new AI.AiNode(() => m_LobbyFrame.Frame(LobbyState.JoinRoom)), IsJoinRoom)
                .AddNext(new AI.AiNode(() => m_LobbyFrame.Frame(LobbyState.MakeRoom)), IsMakeRoom)
                .AddNext(new AI.AiNode(() => m_LobbyFrame.Frame(LobbyState.Coffers)), IsCoffers)
                .AddNext(new AI.AiNode(() => m_LobbyFrame.Frame(LobbyState.Reward)), IsReward);

            m_RootNode.AddNext(Room, () => m_SceneState == SceneState.Room);
            // isRun is set after construction, and StopAi clears it on this same frame object.
            m_Frame = new AI.AiFrame(m_RootNode);

            m_Frame.isRun = true;

            // m_MinChannel goes to the thread controller together with the frame.
            Singleton<ThreadControll>.Instance.StartThread(m_MinChannel, m_Frame);
        }
        public void CheckLive()
        {
        }

        /// <summary>
        /// Stakes sent in join requests. The index chosen in GetMinimumAmount selects one, for
        /// example index 2 gives 300.
        /// </summary>
        private int[] Channel = { 10, 100, 300, 500, 1000, 2000, 3000, 5000 };

        /// <summary>
        /// The current event for this bot. Join, make and game-end handlers set it to null.
        /// </summary>
        public AiEventClass m_aiEvent = null;
        /// <summary>
        /// Creates the bot without a socket or user record. Start and Login must follow.
        /// </summary>
        public AIPlayer(string id, string password, int roomType, int level, int channel)
        {
            m_UserObject = null;
            m_ID = id;
            m_Password = password;
            m_RoomType = roomType;
            m_AiLevel = level;
            // The launcher row's stake picks the channel, so a bot of row BotN asks for stake N.
            m_MinChannel = m_MaxChannel = Array.IndexOf(Channel, channel);
        }
        /// <summary>
        /// Saving and withdrawing each need a random roll and a money condition from the config.
        /// Both pairs are always evaluated, even when the lobby is busy.
        /// </summary>
        public bool IsCoffers()
        {
            bool isDeposit = CheckRandom("Coffers", "deposit") && CheckMoney("Coffers", "deposit");

            bool isWithdraw = CheckRandom("Coffers", "withdraw") && CheckMoney("Coffers", "withdraw");
            return (m_LobbyFrame.m_LobbyState == LobbyState.None) && (isDeposit || isWithdraw);
        }
        /// <summary>
        /// Each lobby check requires m_LobbyState to be None, so no new action starts while one is
        /// running.
        /// </summary>
        public bool IsReward()
        {
            return m_LobbyFrame.m_LobbyState == LobbyState.None && CheckRandom("Reward") && CheckMoney("Reward");
        }
        /// <summary>
        /// A bell count above zero is enough. No random roll is used.
        /// </summary>
        public bool IsJackpot_Bell()
        {
            return m_LobbyFrame.m_LobbyState == LobbyState.None && m_UserObject.mem_n_bell_count > 0;
        }
        public bool IsJackpot_Key()
        {
            return m_LobbyFrame.m_LobbyState == LobbyState.None && m_UserObject.mem_f_key_gauge >= 100;
        }
        /// <summary>
        /// The money floor of 30 matches the lowest entry of the minimum-money table in
        /// GetMinimumAmount.
        /// </summary>
        public bool IsJoinRoom()
        {
            return m_LobbyFrame.m_LobbyState == LobbyState.None && m_UserObject.mem_n_money > 30 && CheckRandom("Join Room");
        }
        public bool IsMakeRoom()
        {
            return m_LobbyFrame.m_LobbyState == LobbyState.None && m_UserObject.mem_n_money > 30 && CheckRandom("Make Room");
        }
        /// <summary>
        /// Walks m_AiDataFile by the given keys and compares money with that node's Condition
        /// Money. The flag picks the direction. For example, with the flag true and Condition Money
        /// 1000, a balance of 1500 passes and 900 fails.
        /// </summary>
        public bool CheckMoney(params string[] key)
        {
            bool isMet;
            JSONObject jSONObject = ServerConfig.m_AiDataFile;
            for (int i = 0; i < key.Length; i++) jSONObject = jSONObject.GetField(key[i]);
            // Condition Money is read as a double and cast to int before the comparison.
            if (jSONObject.GetField("Condition greater than or equal money").b) isMet = m_UserObject.mem_n_money >= (int)jSONObject.GetField("Condition Money").n;
            else isMet = m_UserObject.mem_n_money <= (int)jSONObject.GetField("Condition Money").n;

            return isMet;
        }

        /// <summary>
        /// Walks the config by the keys, as CheckMoney does, and reads Min, Max and Condition
        /// Number under Random.
        /// </summary>
        public bool CheckRandom(params string[] key)
        {
            JSONObject obj = ServerConfig.m_AiDataFile;
            for (int i = 0; i < key.Length; i++) obj = obj.GetField(key[i]);
            JSONObject random = obj.GetField("Random");
            int min = (int)random.GetField("Min").n;
            int max = (int)random.GetField("Max").n;
            int condition = (int)random.GetField("Condition Number").n;
            // When Min equals Max, no random draw is made and the check always passes.
            if (min == max) return true;
            return Singleton<cRandom>.Instance.isRandom(min, max, condition);
        }

        /// <summary>
        /// Picks a channel index in the bot's range and returns its stake if the money covers that
        /// channel's minimum. Otherwise it falls back to m_MinChannel. For example, with index 2
        /// and 25000 money, both tries fall below 30000 and it returns -1. With 40000 it returns
        /// 300.
        /// </summary>
        public int GetMinimumAmount()
        {
            m_UserObject.mem_n_level = 30;

            int num = Singleton<cRandom>.Instance.GetRandom(m_MinChannel, m_MaxChannel);

            long moneys = m_UserObject.mem_n_money;

            // Parallel to Channel: the entry at the same index is the least money needed for that
            // stake.
            int[] minimumMoney = { 30, 10000, 30000, 50000, 100000, 200000, 300000, 500000 };
            
            if (moneys < minimumMoney[num])
            {
                num = m_MinChannel;
                if (moneys < minimumMoney[num]) return -1;
            }

            // The index is clamped into Channel's bounds before use.
            int index = Math.Min(Math.Max(num, 0), Channel.Length - 1);
            return Channel[index];
        }


        /// <summary>
        /// Stops the running frame and drops every tree reference. Init_Ai must run before the bot
        /// can act again.
        /// </summary>
        public void StopAi()
        {
            m_Frame.isRun = false;
            m_RootNode = null;
            m_LobbyFrame = null;
            m_RoomFrame = null;
            m_Frame = null;
        }
    }

    /// <summary>
    /// Base for one AI action. A subclass takes its player in Init, works in Frame, reacts to
    /// packets in RecvPacket and cleans up in Release, which Dispose calls.
    /// </summary>
    public abstract class AiEventClass : IDisposable
    {
        protected AIPlayer m_aiPlayer;

        /// <summary>
        /// Starts true and is only ever set to false by Stop in this base class.
        /// </summary>
        protected bool m_isDone = true;
        public bool m_isSend1 = false;
        public bool m_isSend2 = false;
        /// <summary>
        /// True once a subclass has stored its player, which Init is meant to do.
        /// </summary>
        public bool isInit => m_aiPlayer != null;
        public AiEventClass()
        {
            SetSendBool(false);
        }

        public abstract bool Init(AIPlayer aIPlayer);
        public abstract bool Frame();

        /// <summary>
        /// By default a packet is only logged. Subclasses override this to react.
        /// </summary>
        public virtual void RecvPacket(SocketIO.SocketIOEvent e) { Debug.Log($"RECV PACKET : {e.name}\n PACKET DATA : {e.data.Print()}"); }

        public abstract bool Release();

        public void SetSendBool(bool value)
        {
            m_isSend1 = m_isSend2 = value;
        }
        /// <summary>
        /// Clears m_isDone. How a subclass's Frame uses it is up to that subclass.
        /// </summary>
        public void Stop()
        {
            m_isDone = false;
        }
        /// <summary>
        /// Dispose runs Release, so a using block or an explicit Dispose triggers the subclass
        /// cleanup.
        /// </summary>
        public void Dispose()
        {
            Release();
        }
    }

}
