/*
 * Lobby event that asks the server to seat the AI player in a room at its minimum stake, then
 * waits a configured time for the outcome. Init reads the wait from the AI data file, sends
 * requestJoinRoom, and listens for ntJoinRoom and responseError. Recv marks a reply meant for this
 * player and unhooks both listeners. Frame ends the event when the wait runs out, so the lobby
 * frame can create a new one for the next attempt.
 */
using System;
using System.Collections.Generic;
using SocketIO;
using WindowsFormsApp1;

namespace BaduggiAIProj
{
    public class CEventJoinRoom : AiEventClass
    {
        public bool m_ReSend = false;
        private DateTime SendTime;
        /// <summary>
        /// Seconds to wait, read from the 'Join Room' section of the AI data file and compared
        /// against elapsed seconds in Frame.
        /// </summary>
        public float rejoinTimer = 0.0f;
        /// <summary>
        /// -1 means GetMinimumAmount found no stake the player can use; in that case Init neither
        /// sends nor listens.
        /// </summary>
        private int roomMoney = -1;
        public bool isRecvOK = false;

        public CEventJoinRoom()
        {
            m_ReSend = false;
            rejoinTimer = 0.0f;
            roomMoney = -1;
            m_isDone = true;
            isRecvOK = false;
        }

        public override bool Init(AIPlayer aIPlayer)
        {
            //json파일에서 계산
            ServerConfig.m_AiDataFile.GetField("Join Room").GetField(ref rejoinTimer, "FAIL_JOIN_ROOM To RejoinTimer");

            m_aiPlayer = aIPlayer;
            Debug.Log(string.Format("ID : {0}, SendPacket : {1}", aIPlayer.m_ID, "requestConnectCoffer"));
            SendTime = DateTime.Now;
            this.roomMoney = this.m_aiPlayer.GetMinimumAmount();
            if (this.roomMoney == -1)
            {
                this.m_isDone = false;
                return true;
            }


            SendJoin();
            m_aiPlayer.m_SocketManager.On("ntJoinRoom", Recv);
            m_aiPlayer.m_SocketManager.On("responseError", Recv);
            return true;
        }

        public void Recv(SocketIOEvent e)
        {
            if (e.name== "responseError")
            {
                int ret_code = 0;
                string _roomAccountName = string.Empty;
                e.data.GetField(ref ret_code, "ret_code");
                e.data.GetField(ref _roomAccountName, "str_user_id");
                // A responseError counts only when it names this player and carries
                // FAIL_JOIN_ROOM; other errors are ignored.
                if (_roomAccountName == m_aiPlayer.m_ID)
                {
                    if (ret_code == (int)eRetCode.FAIL_JOIN_ROOM)
                    {
                        isRecvOK = true;
                    }
                }
            }
            else if(e.name == "ntJoinRoom")
            {
                if (e.data.HasField("mem_nickname"))
                {
                    // The player's ID is compared with mem_nickname, so the join notice counts
                    // only when its nickname equals the ID.
                    if (e.data.GetField("mem_nickname").str == m_aiPlayer.m_ID)
                    {
                        isRecvOK = true;
                    }
                }
            }
            // Once either reply has matched, both listeners are removed, so later notices for
            // other players no longer reach this handler.
            if (isRecvOK)
            {
                this.m_aiPlayer.m_SocketManager.RemoveEvent("ntJoinRoom", Recv);
                this.m_aiPlayer.m_SocketManager.RemoveEvent("responseError", Recv);
            }
        }

        public override bool Frame()
        {
            // With no stake, Frame returns true without checking the timer, so the lobby frame
            // keeps this event rather than dropping it.
            if (roomMoney == -1) return true;
            if ((DateTime.Now - SendTime).TotalSeconds > rejoinTimer)
            {
                // Ends once the wait has passed, replied or not, so the lobby tries again; the
                // listeners go with it.
                this.m_aiPlayer.m_SocketManager.RemoveEvent("ntJoinRoom", Recv);
                this.m_aiPlayer.m_SocketManager.RemoveEvent("responseError", Recv);
                m_isDone = false;
            }
            return m_isDone;
        }

        public void SendJoin()
        {
            // The minimum amount is fetched again rather than reusing roomMoney; when it is -1,
            // nothing is sent.
            int minimumAmount = this.m_aiPlayer.GetMinimumAmount();
            if (minimumAmount != -1)
            {
                this.m_aiPlayer.m_SocketManager.Send("requestJoinRoom", new KeyValuePair<string, string>("str_account_id", m_aiPlayer.m_ID)
                                                                      , new KeyValuePair<string, string>("room_type", GlobalStaticData.RoomType.ToString())
                                                                      , new KeyValuePair<string, string>("stakes", minimumAmount.ToString())
                                                                      , new KeyValuePair<string, string>("room_except", ""));
            }

        }

        public override bool Release()
        {
            this.m_aiPlayer = null;
            return true;
        }
    }
}
