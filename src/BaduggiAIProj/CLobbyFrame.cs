/*
 * Runs at most one lobby event per AI player, chosen by lobby state. Each Frame call applies the
 * requested state through m_LobbyState, which builds and initialises a new event on a change. It
 * then ticks the event and drops it when the event's Frame returns false. Because the getter
 * reports None once no event is left, asking again for the same state after an event ends builds a
 * fresh one, which is how joins and other requests repeat.
 */
using BaduggiAIProj.Controller;
using System.Windows.Forms;

namespace BaduggiAIProj
{
    public class CLobbyFrame
    {
        private AIPlayer m_Target;
        public LobbyState lobbyState = LobbyState.None;

        public LobbyState m_LobbyState
        {
            get
            {
                if (this.m_aiEvent == null)
                {
                    lobbyState = LobbyState.None;
                }
                return lobbyState;
            }
            set
            {
                // While everything is stopped, state changes are ignored and the current event is
                // kept.
                if(PlayerControll.g_AllStop)return;
                if (value == LobbyState.None)
                    this.m_aiEvent = null;
                else if (this.m_aiEvent == null || !(lobbyState == value))
                {
                    CreateEvent(value);
                    this.m_aiEvent.Init(this.m_Target);
                }
                lobbyState = value;
            }
        }

        public AiEventClass m_aiEvent = null;

        public CLobbyFrame(AIPlayer player)
        {
            m_Target = player;
        }

        public void CreateEvent(LobbyState value)
        {
            if (m_aiEvent != null)
                m_aiEvent = null;

            // States without a case leave m_aiEvent null.
            switch (value)
            {
                case LobbyState.Coffers:
                    m_aiEvent = new CEventCoffers();
                    break;
                case LobbyState.Reward:
                    m_aiEvent = new CEventReward();
                    break;
                case LobbyState.Jackpot_Bell:
                    m_aiEvent = new CEventJackpot(0);
                    break;
                case LobbyState.Jackpot_Key:
                    m_aiEvent = new CEventJackpot(1);
                    break;
                case LobbyState.MakeRoom:
                    m_aiEvent = new CEventMakeRoom();
                    break;
                case LobbyState.JoinRoom:
                    m_aiEvent = new CEventJoinRoom();
                    break;
            }


        }

        public void Frame(LobbyState lobbyState)
        {
            if (PlayerControll.g_AllStop)
            {
                // When all players are stopped, the player's ID goes to MainFrame.AddRemove
                // instead of any event being ticked.
                Singleton<MainFrame>.Instance.AddRemove(m_Target.m_ID);
            }
            else
            {
                if (m_LobbyState != lobbyState)
                    m_LobbyState = lobbyState;
                // Covers an event that exists but is not yet initialised; an event built by the
                // setter has already had Init called.
                if (m_aiEvent != null && !m_aiEvent.isInit) m_aiEvent.Init(m_Target);

                if (m_aiEvent != null && !m_aiEvent.Frame())
                        m_aiEvent = null;
            }
        }
    }
}
