/*
 * Ends a hand for a bot and decides whether it plays again. Frame waits reGameTime seconds from
 * its own first call, sets the room back to WAIT and asks for a re-game. It then leaves the room
 * when a global stop is set, when the bot lost and has no money, or when the room has no real
 * user. SendData and SendGameout share the m_isSend2 and m_isSend1 flags with Release and the
 * finalizer, so any path that finds its flag already set sends nothing.
 */
using BaduggiAIProj.Controller;
using System;
using System.Collections.Generic;

namespace BaduggiAIProj
{
    public class CEventGameEnd : AiEventClass
    {
        private DateTime m_StartTime;
        /// <summary>
        /// Init resets this to 4 over the constructor's 5.
        /// </summary>
        private float reGameTime = 4;
        public string room_uuid;
        /// <summary>
        /// False until the first Frame, which restarts the timer.
        /// </summary>
        private bool firstFrame = false;
        /// <summary>
        /// Winner name from the game-end message, compared with the bot's ID.
        /// </summary>
        private string winnerName;
        private Controller.RoomControll.RoomDataGroup m_Room;

        public override bool Init(AIPlayer aIPlayer)
        {
            m_aiPlayer = aIPlayer;
            reGameTime = 4;
            m_StartTime = DateTime.Now;

            m_Room = Controller.RoomControll.Instance.FindRoom(room_uuid);
            return true;
        }
        public override bool Frame()
        {
            if (!firstFrame)
            {
                m_StartTime = DateTime.Now; // 애니메이션 시작시간에 맞춰서.
                firstFrame = true;
            }

            if ((DateTime.Now - m_StartTime).TotalSeconds > reGameTime)
            {
                if (m_Room != null) m_Room.m_RoomData.m_State = eRoomState.WAIT;
                m_aiPlayer.m_SocketManager.Send("requestReGame",
                    new KeyValuePair<string, string>("mem_str_room_uuid", room_uuid),
                    new KeyValuePair<string, string>("str_user_id",m_aiPlayer.m_UserObject.mem_str_user_id)
                    );
                // Marked as sent, so SendData does not ask for the re-game a second time.
                m_isSend2 = true;
                if (PlayerControll.g_AllStop)
                {
                    SendGameout();
                    m_aiPlayer.m_UserObject.mem_n_money = 0;
                    m_aiPlayer.m_SceneState = SceneState.Lobby;
                    m_isDone = false;
                    return false;
                }
                // A bot leaves when it is not the winner and has no money; failing that, it still
                // leaves when the room is known and has no real user.
                bool isOut = winnerName != m_aiPlayer.m_ID && m_aiPlayer.m_UserObject.mem_n_money <= 0;
                if (!isOut && m_Room != null && m_Room.m_RoomData != null)
                    isOut = m_Room.m_RoomData.m_isRealUser == false;
                if (isOut)
                {
                    SendGameout();
                    m_aiPlayer.m_UserObject.mem_n_money = 0;
                    m_aiPlayer.m_SceneState = SceneState.Lobby;
                    m_isDone = false;
                }
                

                m_isDone = false;
            }
            return m_isDone;
        }
        /// <summary>
        /// Resets the room frame state and sends requestReGame, unless m_isSend2 is already set or
        /// no player is attached. Release, SendGameout and the finalizer all call it.
        /// </summary>
        public void SendData()
        {
            if (m_isSend2)
                return;
           
            if(m_aiPlayer == null) 
                return; 
                

            m_isSend2 = true;

            // A bot stopped since has no room frame; the finalizer may still get here.
            if (m_aiPlayer.m_RoomFrame != null) m_aiPlayer.m_RoomFrame.roomState = RoomState.None;

            m_aiPlayer.m_SocketManager.Send("requestReGame",
                new KeyValuePair<string, string>("mem_str_room_uuid", room_uuid),
                new KeyValuePair<string, string>("str_user_id", m_aiPlayer.m_UserObject.mem_str_user_id)
                );

            m_isDone = false;
            m_Room = null;
        }
        public override bool Release()
        {

            this.SendData();

            
            return true;
        }
        /// <summary>
        /// SendData runs first, so the re-game request goes out before the game-out; m_isSend1
        /// limits the game-out to one send.
        /// </summary>
        private void SendGameout()
        {
            this.SendData();
            if (m_isSend1)
                return;
            m_isSend1 = true;
            m_aiPlayer.m_SocketManager.Send("requestGameOut",
              new KeyValuePair<string, string>("str_user_id", m_aiPlayer.m_ID),
              new KeyValuePair<string, string>("str_room_uuid", room_uuid)
            );
            m_Room = null;

        }
        /// <summary>
        /// The room uuid and winner name come from the GameEnd parameters in
        /// CRoomFrame.SetRoomState.
        /// </summary>
        public CEventGameEnd(string roomid , string str_win_user_name)
        {
            m_StartTime = DateTime.Now;
            reGameTime = 5;
            m_isDone = true;
            SetSendBool(false);
            room_uuid = roomid;
            winnerName = str_win_user_name;
        }

        /// <summary>
        /// A known room without a real user gets a game-out if none was sent; otherwise the re-game
        /// request is sent if still pending.
        /// </summary>
        ~CEventGameEnd()
        {
            if (m_Room != null && m_Room.m_RoomData.m_isRealUser == false)
            {
                if(m_isSend1 == false)
                    SendGameout();
            }
            else
            {
                this.SendData();
            }
        }
    }
}
