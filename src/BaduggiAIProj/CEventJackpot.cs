/*
 * Lobby event that asks the server for a jackpot payout and copies the reply into the AI player's
 * user object. Init registers the reply handler and sends the request with the jackpot type and
 * the player's ID. RecvPacket then stores the key gauge, bell count and money, unhooks itself and
 * calls Stop. Frame reports the event done five seconds after construction.
 */
using System;
using SocketIO;
using System.Collections.Generic;

namespace BaduggiAIProj
{
    public class CEventJackpot : AiEventClass
    {
        /// <summary>
        /// Sent as n_type; the lobby frame builds this event with 0 for the bell jackpot and 1 for
        /// the key jackpot.
        /// </summary>
        public int m_JackpotType;
        private DateTime StartTime;

        public CEventJackpot(int _type)
        {
            StartTime = DateTime.Now;
            m_JackpotType = _type;
        }

        public override bool Init(AIPlayer aIPlayer)
        {
            m_aiPlayer = aIPlayer;
            m_isDone = true;
            m_aiPlayer.m_SocketManager.Recv("responseGetJackpot", RecvPacket);
            Debug.Log(string.Format("ID : {0}, SendPacket : {1}", aIPlayer.m_ID, "requestConnectCoffer"));
            m_aiPlayer.m_SocketManager.Send("requestGetJackpot"
                        , new KeyValuePair<string, string>("n_type", m_JackpotType.ToString())
                        , new KeyValuePair<string, string>("str_nick_name", aIPlayer.m_ID));
            return true;
        }

        public override bool Frame()
        {
            // The five-second window counts from construction, not from Init. Once Frame returns
            // false, the lobby frame drops this event.
            if ((DateTime.Now - StartTime).TotalSeconds > 5)
            {
                m_isDone = false;
            }
            return m_isDone;
        }

        public override bool Release()
        {
            m_aiPlayer = null;
            return true;
        }

        public override void RecvPacket(SocketIOEvent e)
        {
            base.RecvPacket(e);
            #region 인자값
            string big_money = string.Empty;
            string n_type = string.Empty;
            string n_take_money = string.Empty;

            int n_bell_count = 0;
            #endregion

            {
                e.data.GetField(ref m_aiPlayer.m_UserObject.mem_f_key_gauge, "f_key_gauge");
                e.data.GetField(ref big_money, "big_money");
                e.data.GetField(ref n_type, "n_type");
                e.data.GetField(ref n_take_money, "n_take_money");
                e.data.GetField(ref n_bell_count, "n_bell_count");
            }

            m_aiPlayer.m_UserObject.mem_n_bell_count = n_bell_count;

            //계산을 수행할 인차값
            m_aiPlayer.m_UserObject.mem_n_money = long.Parse(big_money);

            m_aiPlayer.m_SocketManager.ClearEvent("responseGetJackpot", RecvPacket);

            Stop();
        }
    }
}
