/*
 * Lobby event that claims the AI player's reward from the server. Init hooks responseUseReward and
 * sends requestUseReward. RecvPacket parses the returned reward and money into the user object,
 * logs them, unhooks itself and calls Stop.
 */
using SocketIO;
using System.Windows.Forms;

namespace BaduggiAIProj
{
    public class CEventReward : AiEventClass
    {
        public override bool Init(AIPlayer aIPlayer)
        {
            m_aiPlayer = aIPlayer;
            m_isDone = true;
            m_aiPlayer.m_SocketManager.Recv("responseUseReward", RecvPacket);
            Debug.Log(string.Format("ID : {0}, SendPacket : {1}", aIPlayer.m_ID, "requestConnectCoffer"));
            m_aiPlayer.m_SocketManager.Send("requestUseReward");
            return true;
        }

        public override bool Frame()
        {
            // Frame always returns false, so the lobby frame drops this event after its first
            // tick, and the reply is handled only by RecvPacket. Once m_isDone is cleared, Frame
            // also resets the lobby state to None.
            if (!m_isDone) m_aiPlayer.m_LobbyFrame.lobbyState = LobbyState.None;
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
            #region 인자값
            string mem_reward = string.Empty;
            string mem_money = string.Empty;
            #endregion

            e.data.GetField(ref mem_reward, "mem_reward");
            e.data.GetField(ref mem_money, "mem_money");

            m_aiPlayer.m_UserObject.mem_n_reward = long.Parse(mem_reward);
            m_aiPlayer.m_UserObject.mem_n_money = long.Parse(mem_money);
            Debug.Log(string.Format("{0} 가 리워드 {1}금액을 획득 => 현재금액 : {2}", m_aiPlayer.m_ID, mem_reward, mem_money));
            m_aiPlayer.m_SocketManager.ClearEvent("responseUseReward", RecvPacket);
            Stop();
        }
    }
}
