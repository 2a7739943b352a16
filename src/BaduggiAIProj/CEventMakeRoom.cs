/*
 * Lobby event that creates a room for the AI player and waits to see the player seated. Init loads
 * the room settings from the AI data file and registers the ntJoinRoom and responseError
 * listeners. The first Frame then sends requestCreateRoom once, with a random name and an entry
 * fee derived from the minimum stake. Recv marks a reply meant for this player and unhooks both
 * listeners. The event ends five seconds after Init once a reply has come, or after sixty seconds
 * regardless.
 */
using SocketIO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaduggiAIProj
{
    public class CEventMakeRoom : AiEventClass
    {
        public bool isRecvOK = false;
        private JSONObject room_info;
        private DateTime m_StartTime;
        /// <summary>
        /// Set on the first send, so Send, which runs on every Frame, posts the request only once
        /// per event.
        /// </summary>
        private bool isSend = false;
        public override bool Init(AIPlayer aIPlayer)
        {
            isRecvOK = false;
            Init_Info();
            m_aiPlayer = aIPlayer;
            m_isDone = true;
            m_StartTime = DateTime.Now;
            m_aiPlayer.m_SocketManager.On("ntJoinRoom", Recv);
            m_aiPlayer.m_SocketManager.On("responseError", Recv);
            return true;
        }

        public void Recv(SocketIOEvent e)
        {
            if (e.name == "responseError")
            {
                int ret_code = 0;
                string _roomAccountName = string.Empty;
                e.data.GetField(ref ret_code, "ret_code");
                e.data.GetField(ref _roomAccountName, "str_user_id");
                if (_roomAccountName == m_aiPlayer.m_ID)
                {
                    if (ret_code == (int)eRetCode.FAIL_JOIN_ROOM)
                    {
                        isRecvOK = true;
                    }
                }
            }
            else if (e.name == "ntJoinRoom")
            {
                if (e.data.HasField("mem_nickname"))
                {
                    if (e.data.GetField("mem_nickname").str == m_aiPlayer.m_ID)
                    {
                        isRecvOK = true;
                    }
                }
            }
            if (isRecvOK)
            {
                m_aiPlayer.m_SocketManager.RemoveEvent("ntJoinRoom", Recv);
                m_aiPlayer.m_SocketManager.RemoveEvent("responseError", Recv);
            }
        }


        /// <summary>
        /// Must run before GetRandomRoomName, which reads room_info; Init calls it first.
        /// </summary>
        public void Init_Info()
        {
            //json파일에서 계산
            room_info = ServerConfig.m_AiDataFile.GetField("Make Room").GetField("Make Room Info");
        }
        public string GetRandomRoomName()
        {
            // Takes an index from cRandom between 0 and the name count and returns that entry of
            // the 'Random Room Names' array.
            int num = Singleton<cRandom>.Instance.GetRandom(0, room_info.GetField("Random Room Names").Count);
            return room_info.GetField("Random Room Names")[num].str;
        }

        public override bool Frame()
        {
            // A reply alone does not end the event; the first five seconds must also pass. With no
            // reply, the sixty-second branch removes the listeners itself.
            if ((DateTime.Now - m_StartTime).TotalSeconds > 5 && isRecvOK)
            {
                m_isDone = false;
            }
            else if((DateTime.Now - m_StartTime).TotalSeconds > 60)
            {
                m_aiPlayer.m_SocketManager.RemoveEvent("ntJoinRoom", Recv);
                m_aiPlayer.m_SocketManager.RemoveEvent("responseError", Recv);
                m_isDone = false;
            }
            Send();
            return m_isDone;
        }

        public void Send()
        {
            if (isSend) return;
            int minimumAmount = this.m_aiPlayer.GetMinimumAmount();
            // With no usable stake, nothing is sent and isSend stays false, but the event still
            // ends because Frame returns m_isDone.
            if (minimumAmount == -1)
            {
                this.m_isDone = false;
            }
            else
            {
                // The entry fee is 30 for stakes of 10 or less, otherwise 100 times the stake:
                // stake 5 gives 30, stake 50 gives 5000.
                int admissionMoney = minimumAmount <= 10 ? 30 : minimumAmount * 100;
                string roomName = this.GetRandomRoomName();

                isSend = true;
                m_aiPlayer.m_SocketManager.Send("requestCreateRoom", new KeyValuePair<string, string>("str_account_id", m_aiPlayer.m_ID)
                                                                   , new KeyValuePair<string, string>("room_type", GlobalStaticData.RoomType.ToString())
                                                                   , new KeyValuePair<string, string>("name", roomName)
                                                                   , new KeyValuePair<string, string>("stakes", minimumAmount.ToString())
                                                                   , new KeyValuePair<string, string>("admission_game_money", admissionMoney.ToString()));
            }
        }

        public override bool Release()
        {
            m_aiPlayer = null;
            return true;
        }
    }
}
