/*
 * Balances a bot's money against its coffer. Init registers RecvPacket for responseConnectCoffer
 * and then sends requestConnectCoffer. The reply's money and coffer figures decide whether to
 * withdraw, deposit or do nothing. After that the handler unregisters itself and stops the event.
 * Deposits and withdrawals each register a one-shot handler that copies the new balances into the
 * bot's user object.
 */
using BaduggiAIProj.Controller;
using SocketIO;
using System;
using System.Collections.Generic;


namespace BaduggiAIProj
{
    public class CEventCoffers : AiEventClass
    {
        /// <summary>
        /// The handler is registered before the request goes out, so it is in place when the reply
        /// arrives.
        /// </summary>
        public override bool Init(AIPlayer aIPlayer)
        {
            m_aiPlayer = aIPlayer;
            m_isDone = true;

            m_aiPlayer.m_SocketManager.Recv("responseConnectCoffer", RecvPacket);

            Debug.Log("ID : " + aIPlayer.m_ID + ", SendPacket : " + "requestConnectCoffer");
            m_aiPlayer.m_SocketManager.Send("requestConnectCoffer", 
                        new KeyValuePair<string, string>("mem_coffer_password", "<COFFER_PASSWORD>")
                        );

            return true;
        }

        /// <summary>
        /// Returns false on every call; once m_isDone has been cleared, it also resets the lobby
        /// state to None.
        /// </summary>
        public override bool Frame()
        {
            if(!m_isDone)
                m_aiPlayer.m_LobbyFrame.lobbyState = LobbyState.None;
            return false;
        }
        public override bool Release()
        {
            m_aiPlayer = null;
            return true;
        }

        public override void RecvPacket(SocketIOEvent e)
        {
            base.RecvPacket(e);

            bool bIsConnectCoffer = false;
            string strMoney = string.Empty;
            string strCoffers = string.Empty;
            e.data.GetField(ref strMoney, "mem_money");
            e.data.GetField(ref strCoffers, "mem_coffers");
            e.data.GetField(ref bIsConnectCoffer, "mem_conn_coffer");
            // long.Parse needs both fields present and numeric.
            m_aiPlayer.m_UserObject.mem_n_money = long.Parse(strMoney);
            m_aiPlayer.m_UserObject.mem_n_coffers = long.Parse(strCoffers);
      
            // Out of money with funds in the coffer: withdraw a random amount. Above 50001 the
            // upper bound is the coffer less 50000, so a coffer of 80000 draws from 1 to 30000; at
            // or below 50001 the bound is the whole coffer.
            if (m_aiPlayer.m_UserObject.mem_n_money <= 0 && m_aiPlayer.m_UserObject.mem_n_coffers > 0)
            {
                if(m_aiPlayer.m_UserObject.mem_n_coffers > 50001)
                    SendCoffersWithDraw(cRandom.Instance.GetRandom(1, (int)m_aiPlayer.m_UserObject.mem_n_coffers - 50000));
                else
                    SendCoffersWithDraw(cRandom.Instance.GetRandom(1, (int)m_aiPlayer.m_UserObject.mem_n_coffers));
            }
            else
            if(m_aiPlayer.m_UserObject.mem_n_money > 50000)
            {
                SendCoffersDeposit(m_aiPlayer.m_UserObject.mem_n_money - 40000);
            }
            m_aiPlayer.m_SocketManager.ClearEvent("responseConnectCoffer", RecvPacket);
            Stop();
        }

        public void SendCoffersDeposit(long _nAmount)
        {
            // Each call's handler takes the one reply to its own request and then removes itself.
            SocketManager socketManager = m_aiPlayer.m_SocketManager;
            // Declared as null first so the lambda can pass itself to ClearEvent.
            Action<SocketIOEvent> recv = null;
            socketManager.Recv("responseCoffersDeposit", recv = e => {
                socketManager.ClearEvent("responseCoffersDeposit", recv);
                Debug.Log("SAFE LOF : " + e.data.Print());
                string strMoney = string.Empty;
                string strCoffers = string.Empty;
                e.data.GetField(ref strMoney, "mem_money");
                e.data.GetField(ref strCoffers, "mem_coffers");
                m_aiPlayer.m_UserObject.mem_n_money = long.Parse(strMoney);
                m_aiPlayer.m_UserObject.mem_n_coffers = long.Parse(strCoffers);
                Debug.Log(string.Format("{0}ai가 금고에 {1:#,###}백만알을 입금 하였습니다.", m_aiPlayer.m_ID, _nAmount));

            });

            m_aiPlayer.m_SocketManager.Send("requestCoffersDeposit",
                new KeyValuePair<string, string>("amount", _nAmount.ToString())
                );
        }

        /// <summary>
        /// Mirrors SendCoffersDeposit for the withdraw request and its reply.
        /// </summary>
        public void SendCoffersWithDraw(long _nAmount)
        {
            SocketManager socketManager = m_aiPlayer.m_SocketManager;
            Action<SocketIOEvent> recv = null;
            socketManager.Recv("responseCoffersWithDraw", recv = e => {
                socketManager.ClearEvent("responseCoffersWithDraw", recv);
                string strMoney = string.Empty;
                string strCoffers = string.Empty;
                e.data.GetField(ref strMoney, "mem_money");
                e.data.GetField(ref strCoffers, "mem_coffers");
                m_aiPlayer.m_UserObject.mem_n_money = long.Parse(strMoney);
                m_aiPlayer.m_UserObject.mem_n_coffers = long.Parse(strCoffers);
                Debug.Log(string.Format("{0}ai가금고에 {1:#,###}백만알을 출금 하였습니다.",m_aiPlayer.m_ID,_nAmount));
            });

            m_aiPlayer.m_SocketManager.Send("requestCoffersWithDraw",
                new KeyValuePair<string, string>("amount", _nAmount.ToString())
                );
        }
    }
}
