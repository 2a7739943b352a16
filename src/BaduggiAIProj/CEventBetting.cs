/*
 * Drives one betting turn for a bot in a room. Init draws a delay from the "Betting Random Time"
 * config, with Max capped at 4 seconds. Frame polls the clock until the delay passes, then calls
 * BettingAction and returns false, so CRoomFrame drops the event. The two subclasses pick a move
 * by a weighted random draw from config, looked up by round, bot level and whether the bot holds
 * the best hand. SendPacket turns that move into a numeric code on a requestBetting message. Both
 * subclasses share the player's isNotHalf flag, which once set keeps HALF out of later draws.
 */
using BaduggiAIProj.Controller;
using BaduggiAIProj.RecvData;
using BaduggiAIProj.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BaduggiAIProj
{
    public abstract class CEventBetting : AiEventClass
    {
        /// <summary>
        /// Time Init ran; the betting delay is measured from here.
        /// </summary>
        protected DateTime m_StartTime;
        /// <summary>
        /// Seconds to wait before acting; -1 until Init draws it.
        /// </summary>
        protected float bettingTime = -1;
        /// <summary>
        /// Set by the subclass constructors; picks the "Highest Hand" or "Low hand" config entry.
        /// </summary>
        public bool m_HighestHand;
        public bool m_isCall = false;
        /// <summary>
        /// Stores the player and starts the clock. The delay is drawn by cRandom between Min and
        /// the capped Max, so Min 1 and Max 7 give a draw between 1 and 4 seconds.
        /// </summary>
        public override bool Init(AIPlayer aIPlayer)
        {
            m_aiPlayer = aIPlayer;
            var field = ServerConfig.AiToGetField(new string[] { "Betting", "Betting Random Time" });
            float min = field.GetField("Min").n;
            float max = field.GetField("Max").n;
            if (max > 4)
                max = 4;
            bettingTime = cRandom.Instance.GetRandom(min, max);
            m_StartTime = DateTime.Now;
            return true;
        }

        void BettingCall()
        {
            var sleepTime = (int)(bettingTime * 1000);
            System.Threading.Thread.Sleep(sleepTime);
            if (String.IsNullOrEmpty(m_aiPlayer.m_roomUUID))
                return;
            Debug.Log("Send To Wait Time : " + (DateTime.Now - m_StartTime).TotalSeconds + " / " + m_aiPlayer.m_ID);
            BettingAction();
            m_isDone = false;
        }

        /// <summary>
        /// Polled by CRoomFrame.Frame while it returns true. Once the elapsed time reaches
        /// bettingTime, the move is sent and false is returned, which makes CRoomFrame discard this
        /// event and set its room state to None.
        /// </summary>
        public override bool Frame()
        {
            if ((DateTime.Now - m_StartTime).TotalSeconds >= bettingTime)
            {
                Debug.Log("Send To Wait Time : " +(DateTime.Now - m_StartTime).TotalSeconds + " / " + m_aiPlayer.m_ID);
                BettingAction();
                m_isDone = false;
            }
            return m_isDone;
        }

        public abstract void BettingAction();

        /// <summary>
        /// Maps the move to the server's betting code: BBING 1, CALL 2, HALF 3, DIE 4, CHECK 5, any
        /// other value 0. Once m_isSend1 is set, later calls send nothing.
        /// </summary>
        protected void SendPacket(eBettingType _eBettingType)
        {
            if (m_isSend1)
                return;
            int eType = 0;
            switch (_eBettingType)
            {
                case eBettingType.BBING:
                    eType = 1;
                    break;
                case eBettingType.CALL:
                    eType = 2;
                    break;
                case eBettingType.HALF:
                    eType = 3;
                    break;
                case eBettingType.DIE:
                    eType = 4;
                    break;
                case eBettingType.CHECK:
                    eType = 5;
                    break;
                default:
                    break;
            }

            m_aiPlayer.m_SocketManager.Send("requestBetting",
                new KeyValuePair<string, string>("str_user_id", m_aiPlayer.m_ID),
                new KeyValuePair<string, string>("n_betting_type", eType.ToString())
                );
            m_isSend1 = true;
        }

        /// <summary>
        /// True only when the bot's room is found and flagged as holding a real user; a missing
        /// room gives false.
        /// </summary>
        public bool CheckRealUser()
        {
            var room = Singleton<RoomControll>.Instance.FindRoom(m_aiPlayer.m_roomUUID);
            if (room != null)
            {
                return room.m_RoomData.m_isRealUser;
            }
            return false;
        }


        /// <summary>
        /// Names the config section for the current round; any round state other than the three
        /// listed falls back to "Game Start".
        /// </summary>
        public string GetRoundKey()
        {
            string str = string.Empty;
            var room = Singleton<RoomControll>.Instance.FindRoom(m_aiPlayer.m_roomUUID);
            switch (room.m_RoomData.m_RoundState)
            {
                default:
                    str = "Game Start";
                    break;
                case RoundState.MORNIN:
                    str = "Morning Play";
                    break;
                case RoundState.AFTERNOON:
                    str = "Afternoon Play";
                    break;
                case RoundState.EVENING:
                    str = "Evening Play";
                    break;
            }
            return str;
        }

        public override bool Release()
        {
            return true;
        }
    }

    public class CEventBettingStart : CEventBetting
    {
        /// <summary>
        /// Guards BettingAction so a move is picked and sent once per event.
        /// </summary>
        bool isBettingSend = false;

        public override bool Init(AIPlayer aIPlayer)
        {
            isBettingSend = false;
            return base.Init(aIPlayer);
        }
        /// <summary>
        /// With no money the bot checks, and while PlayerControll.g_AllStop is set it dies; neither
        /// case reads config.
        /// </summary>
        public override void BettingAction()
        {
            if (isBettingSend)
                return;
            isBettingSend = true;
            if (m_aiPlayer.m_UserObject.mem_n_money <= 0)
            {
                SendPacket(eBettingType.CHECK);
                return;
            }
            else if(PlayerControll.g_AllStop)
            {
                SendPacket(eBettingType.DIE);
                return;
            }
            string str = GetRoundKey();

            string hand = m_HighestHand ? "Highest Hand" : "Low hand";

            var Groups = ServerConfig.AiToGetField(new string[] { "Betting", str });
            // Roll compared against running weight totals, taken from GetRandom(0, 100) shifted up
            // by one.
            var iProb = cRandom.Instance.GetRandom(0, 100) + 1;

            int aiLevel = m_aiPlayer.m_AiLevel;
            // A level of 5 or more is replaced by a level drawn by cRandom.GetRandom(0, 5) before
            // indexing Groups.
            if (aiLevel >= 5)
            {
                aiLevel = cRandom.Instance.GetRandom(0, 5);
            }
            var nCheck = (int)Groups[aiLevel][hand].GetField("Check").n;
            var nBbing = (int)Groups[aiLevel][hand].GetField("Bbing").n;
            var nHalf = (int)Groups[aiLevel][hand].GetField("Half").n;
            var nDie = (int)Groups[aiLevel][hand].GetField("Die").n;
            var nCall = (int)Groups[aiLevel][hand].GetField("Call").n;

            eBettingType betType = eBettingType.CHECK;
            Dictionary<eBettingType, int> dicBetting = new Dictionary<eBettingType, int>();

            // When this round's betting is just opening, CHECK and BBING are offered; otherwise
            // only CALL is, so nCheck and nBbing go unread.
            if (m_aiPlayer.m_RoomFrame.isBettingStart)
            {
                dicBetting.Add(eBettingType.CHECK, nCheck);
                dicBetting.Add(eBettingType.BBING, nBbing);
            }
            else
            {
                dicBetting.Add(eBettingType.CALL, nCall);

            }
                

            // HALF is offered only until isNotHalf has been set on the player by an earlier check,
            // call or morning round.
            if (!m_aiPlayer.isNotHalf) {
                dicBetting.Add(eBettingType.HALF, nHalf);
            }


            dicBetting.Add(eBettingType.DIE, nDie);

            
            
            // Weighted pick: entries are summed in the order they were added, and the first whose
            // running total reaches iProb wins. With CHECK 30, BBING 20, HALF 10, DIE 40 and iProb
            // 45, the totals run 30 then 50, so BBING is chosen. If all weights sum below iProb,
            // DIE stays the result.
            int weightSum = 0;
            betType = eBettingType.DIE;
            foreach (var pair in dicBetting)
            {
                weightSum += pair.Value;
                if (iProb <= weightSum)
                {
                    betType = pair.Key;
                    break;
                }
            }

            // A check here, or any move in the morning round, bars HALF for this bot from later
            // draws.
            if (betType == eBettingType.CHECK)
                m_aiPlayer.isNotHalf = true;



            var room = Singleton<RoomControll>.Instance.FindRoom(m_aiPlayer.m_roomUUID);
            if (room.m_RoomData.m_RoundState == RoundState.MORNIN)
            {
                m_aiPlayer.isNotHalf = true;
            }

            SendPacket(betType);


        }

        /// <summary>
        /// m_isDone starts true so Frame keeps the event alive until the move is sent.
        /// </summary>
        public CEventBettingStart(bool _HighestHand)
        {
            m_isDone = true;
            m_HighestHand = _HighestHand;
        }
    }

    public class CEventBettingPlaying : CEventBetting
    {
        bool isBettingSend = false;
        public override bool Init(AIPlayer aIPlayer)
        {
            isBettingSend = false;
            return base.Init(aIPlayer);
        }
        /// <summary>
        /// Same flow as the opening turn, but a bot without money calls instead of checking, and
        /// the draw offers only CALL, HALF and DIE.
        /// </summary>
        public override void BettingAction()
        {
            if (isBettingSend)
                return;
            isBettingSend = true;
            if (m_aiPlayer.m_UserObject.mem_n_money <= 0)
            {
                SendPacket(eBettingType.CALL);
                return;
            }
            else if (PlayerControll.g_AllStop)
            {
                SendPacket(eBettingType.DIE);
                return;
            }
            string str = GetRoundKey();

            string hand = m_HighestHand ? "Highest Hand" : "Low hand";

            var Groups = ServerConfig.AiToGetField(new string[] { "Betting", str });
            var iProb = cRandom.Instance.GetRandom(0, 100) + 1;


            int aiLevel = m_aiPlayer.m_AiLevel;
            if (aiLevel >= 5)
            {
                aiLevel = cRandom.Instance.GetRandom(0, 5);
            }
            var nHalf = (int)Groups[aiLevel][hand].GetField("Half").n;
            var nDie = (int)Groups[aiLevel][hand].GetField("Die").n;
            var nCall = (int)Groups[aiLevel][hand].GetField("Call").n;


            eBettingType betType;
            Dictionary<eBettingType, int> dicBetting = new Dictionary<eBettingType, int>();
            dicBetting.Add(eBettingType.CALL, nCall);
            // HALF needs both a clear isNotHalf and a positive balance.
            if (!m_aiPlayer.isNotHalf && m_aiPlayer.m_UserObject.mem_n_money > 0)
                dicBetting.Add(eBettingType.HALF, nHalf);
            dicBetting.Add(eBettingType.DIE, nDie);
            int weightSum = 0;

            betType = eBettingType.DIE;
            foreach (var pair in dicBetting)
            {
                weightSum += pair.Value;
                if (iProb <= weightSum)
                {
                    betType = pair.Key;
                    break;
                }
            }

            // Calling bars HALF for later draws, just as a check does in the opening turn.
            if (betType == eBettingType.CHECK || betType == eBettingType.CALL)
                m_aiPlayer.isNotHalf = true;

            var room = Singleton<RoomControll>.Instance.FindRoom(m_aiPlayer.m_roomUUID);
            if (room.m_RoomData.m_RoundState == RoundState.MORNIN)
            {
                m_aiPlayer.isNotHalf = true;
            }

            SendPacket(betType);

        }

        public CEventBettingPlaying(bool _HighestHand)
        {
            m_isDone = true;
            m_HighestHand = _HighestHand;
        }

    }
}
