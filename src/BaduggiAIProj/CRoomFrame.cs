/*
 * Runs a bot's in-room behaviour each tick. SetRoomState turns a room state into the matching
 * event object. Frame initialises that event on first use, calls its Frame and drops it once it
 * returns false. Alongside, SingleRoom and WaitRoom send a requestGameOut when the bot has sat too
 * long in a room that cannot start, or while it is left out of a game in progress. Hand strength
 * for betting comes from isMyTopCard, which compares the grades of all players in the room.
 */
using BaduggiAIProj.Controller;
using BaduggiAIProj.RecvData;
using SocketIO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaduggiAIProj
{
    public class CRoomFrame : IDisposable
    {
        /// <summary>
        /// Current event; null when idle.
        /// </summary>
        public AiEventClass aiEventClass = null;
        AIPlayer m_Target;
        public RoomState roomState;
        public bool isBettingStart = false;
        /// <summary>
        /// Reset to 0 on each tick while an event is running.
        /// </summary>
        public int isTimer = 0;
        public long betting_money = 0;
        /// <summary>
        /// Set only in the constructor, so both wait timers count from when this frame was created.
        /// </summary>
        DateTime m_CheckTime;
        public static bool isPacket = false;
        /// <summary>
        /// The setter passes no parameters, so it only suits states other than GameEnd, which reads
        /// two.
        /// </summary>
        public RoomState m_RoomState
        {
            get
            {
                return roomState;
            }
            set
            {
                SetRoomState(value);
                roomState = value;
            }
        }
        /// <summary>
        /// Replaces aiEventClass for the four handled states; other states leave the current event
        /// as it is. GameEnd needs the room uuid and the winner name as its first two parameters,
        /// and also makes the room wait time be redrawn.
        /// </summary>
        public void SetRoomState(RoomState _roomState, params object[] parameter)
        {

            roomState = _roomState;

            // Entering any room state moves a bot still marked as in the lobby into the room
            // scene.
            if (m_Target.sceneState == SceneState.Lobby)
                m_Target.sceneState = SceneState.Room;
            switch (_roomState)
            {  
                case RoomState.GameEnd:
                    isTimeReset = true;
                    var room_uuid = (string)parameter[0];
                    var str_win_user_name = (string)parameter[1];
                    aiEventClass = new CEventGameEnd(room_uuid, str_win_user_name);
                    break;
                case RoomState.BettingStart:
                    aiEventClass = new CEventBettingStart(isMyTopCard());
                    break;
                case RoomState.BettingPlaying:
                    aiEventClass = new CEventBettingPlaying(isMyTopCard());
                    break;
                case RoomState.ChangeCard:
                    aiEventClass = new CEventChangeCard(RoomControll.Instance.GetArrayUser(m_Target.m_ID)?.Find(card => card.m_target_str_id == m_Target.m_ID));
                    break;
            }
        }


        public CRoomFrame(AIPlayer player)
        {
            betting_money = 0;
            m_CheckTime = DateTime.Now;
            isTimer = 0;
            m_Target = player;
            if(isPacket)
            {
                isPacket = true;
            }
            
        }

        /// <summary>
        /// True when the lowest calMyGrade value in the room belongs to this bot. Grades of 3 for
        /// another player and then 1 for the bot leave base_hand at 1 and the result true; on a
        /// tie, the first player seen keeps the lead. An empty list returns true, and any
        /// exception, such as a missing user array, returns false.
        /// </summary>
        public bool isMyTopCard()
        {
            var base_hand = 99;
            var result = true;
            try
            {
                if (m_Target == null)
                    throw new Exception("is Not Target");
                if (String.IsNullOrEmpty(m_Target.m_ID))
                    throw new Exception("is Not ID");



                var UserArray = RoomControll.Instance.GetArrayUser(m_Target.m_ID);
                if (UserArray == null)
                    throw new Exception("Array User is NULL");
                foreach (var user in UserArray)
                { 

                    var hand = (int)user.calMyGrade();
                    if (hand < base_hand)
                    {
                        base_hand = hand;
                        result = user.m_target_str_id != null ? user.m_target_str_id == m_Target.m_ID : false;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogException(ex);
                result = false;
            }
            return result;
        }
        public void Frame()
        {
            // A lobby event still attached is cleared first.
            if (m_Target.m_LobbyFrame.m_aiEvent != null)
            {
                m_Target.m_LobbyFrame.lobbyState = LobbyState.None;
                m_Target.m_LobbyFrame.m_aiEvent = null;
            }

            SingleRoom();
            WaitRoom();
            if (aiEventClass != null)
            {
                isTimer = 0;

                if (aiEventClass.isInit == false)
                {
                    // Init runs on the first tick after SetRoomState creates the event.
                    aiEventClass.Init(m_Target);
                }
                
                var isDone = aiEventClass.Frame();
                // A finished event frees the frame for the next state.
                if (isDone == false)
                {
                    roomState = RoomState.None;
                    aiEventClass = null;
                }
            }
        }
        /// <summary>
        /// Drawn from the "Room Wait Time" config while isTimeReset is set.
        /// </summary>
        public float waitTime = 10;
        bool isTimeReset = true;
        /// <summary>
        /// Shared by SingleRoom and WaitRoom and only ever set to true, so the bot sends one
        /// game-out at most.
        /// </summary>
        bool isSend = false;
        /// <summary>
        /// Drawn from "Game Wait Time" once, since isOutTimeReset is never set back to true.
        /// </summary>
        public float outTime = 10;
        bool isOutTimeReset = true;
        /// <summary>
        /// Sends the bot back to the lobby scene when its room is gone. In a room that is not
        /// playing, has no real user and holds fewer than two players, the bot sends requestGameOut
        /// after waitTime seconds.
        /// </summary>
        private void SingleRoom()
        {

            var room = RoomControll.Instance.FindRoom(m_Target.m_roomUUID);
            if (room == null)
                m_Target.m_SceneState = SceneState.Lobby;
            if (isSend == false && room != null)
            {
                if (room.m_RoomData.m_State != eRoomState.GAME_PLAY && room.m_RoomData.m_isRealUser == false)
                {
                    // 2명이상의 사람이 들어오지 않았다.
                    if (room.m_RoomData.m_RoomPlayerDataList.Count < 2)
                    {
                        if (isTimeReset)
                        {
                            float min = ServerConfig.AiToGetField(new string[] { "Betting", "Room Wait Time", "Min" }).n;
                            float max = ServerConfig.AiToGetField(new string[] { "Betting", "Room Wait Time", "Max" }).n;
                            waitTime = cRandom.Instance.GetRandom(min, max);
                            isTimeReset = false;
                        }

                        if ((DateTime.Now - m_CheckTime).TotalSeconds > waitTime)
                        {
                            isSend = true;
                            m_Target.m_SocketManager.Send("requestGameOut",
                                new KeyValuePair<string, string>("str_user_id", m_Target.m_ID),
                                new KeyValuePair<string, string>("str_room_uuid", m_Target.m_roomUUID)
                                );
                        }
                    }   
                }
            }
        }

        /// <summary>
        /// While a game is in progress and this bot's seat is not in GAME_PLAY, the bot leaves
        /// after outTime seconds.
        /// </summary>
        private void WaitRoom()
        {
            var room = RoomControll.Instance.FindRoom(m_Target.m_roomUUID);
            if (room == null)
                return;
            if (room.m_RoomData.m_State == eRoomState.GAME_PLAY)
            {
                // Seat matched by the bot's numeric member id.
                var user = room.m_RoomData.m_RoomPlayerDataList.Find(x => x.n_id == m_Target.m_UserObject.mem_n_id);
                if (user.n_state != UserState.GAME_PLAY)
                {
                    if (isOutTimeReset)
                    {

                        float min = ServerConfig.AiToGetField(new string[] { "Betting", "Game Wait Time", "Min" }).n;
                        float max = ServerConfig.AiToGetField(new string[] { "Betting", "Game Wait Time", "Max" }).n;
                        outTime = cRandom.Instance.GetRandom(min, max);
                        isOutTimeReset = false;
                    }

                    // As in SingleRoom, isSend lets only one game-out go.
                    if (isSend == false && (DateTime.Now - m_CheckTime).TotalSeconds > outTime)
                    {
                        isSend = true;
                        m_Target.m_SocketManager.Send("requestGameOut",
                            new KeyValuePair<string, string>("str_user_id", m_Target.m_ID),
                            new KeyValuePair<string, string>("str_room_uuid", m_Target.m_roomUUID)
                            );
                    }
                }
            }
            return;
        }


        public void Dispose()
        {
        }

        public void Recv_Game_Start(SocketIO.SocketIOEvent e)
        {
        }
    }
    
}
