/*
 * Picks and sends the cards a bot discards in a draw round. Init draws a delay of half a random
 * value between the config Min and a Max capped at 4 seconds. It then starts a task that sleeps
 * that long, calls ChangeCardList and clears m_isDone, after which Frame returns false and
 * CRoomFrame drops the event. ChangeCardList refetches the bot's hand and passes it to
 * RemoveOverlap_ShapeToNumber, which uses CheckCardPack to label each card by whether it shares a
 * pattern, a number or both with another card, and drops cards in three passes. m_isSend is set
 * before sending, so a later call returns without sending.
 */
using BaduggiAIProj.Controller;
using BaduggiAIProj.RecvData;
using BaduggiAIProj.SendData;
using BaduggiAIProj.Object;
using BaduggiAIProj.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BaduggiAIProj
{
    public class CEventChangeCard : AiEventClass
    {
        public array_users m_CardList;

        /// <summary>
        /// Reads mirror m_isSend, and assignments are ignored.
        /// </summary>
        public bool m_isSend1 {
            get { return m_isSend; }
            set { }
           }
        public bool m_isSend = false;

        DateTime m_StartTime;
        private System.Threading.Tasks.Task task;
        private float changeTime = -1;
        public override bool Init(AIPlayer aIPlayer)
        {
            m_aiPlayer = aIPlayer;
            var field = ServerConfig.AiToGetField(new string[] { "Betting", "Card Change Random Time" });
            float min = field.GetField("Min").n;
            float max = field.GetField("Max").n;
            if (max > 4)
                max = 4;
            // Halved after the cap: Min 1 and Max 6 give a draw between 1 and 4, so the wait is
            // roughly 0.5 to 2 seconds.
            changeTime = cRandom.Instance.GetRandom(min, max) * 0.5f;
            m_StartTime = DateTime.Now;
            // The send runs on its own task, so Frame only has to watch m_isDone.
            task = new System.Threading.Tasks.Task(ChangeCardCall);
            task.Start();
            return true;
        }

        void ChangeCardCall()
        {
            var sleepTime = (int)(changeTime * 1000);
            System.Threading.Thread.Sleep(sleepTime);
            ChangeCardList();
            m_isDone = false;
        }

        /// <summary>
        /// m_isDone starts true, keeping the event alive in CRoomFrame until the task has sent the
        /// swap.
        /// </summary>
        public CEventChangeCard(array_users card_list)
        {
            m_isSend = false;
            m_isDone = true;
            SetSendBool(false);
            m_CardList = card_list;
        }

        /// <summary>
        /// If the delayed send never ran, the finalizer still sends the swap, guarded by the same
        /// null, room and already-sent checks. Once it ran, the finalizer sends nothing.
        /// </summary>
        ~CEventChangeCard()
        {
            if (!m_isSend && m_isDone)
                ChangeCardList();
            m_isDone = false;

            if (task != null)
            {
                task.Dispose();
                task = null;
            }
            if(m_aiPlayer != null)
                Debug.Log("Remove CEventChangeCard : " + m_aiPlayer.m_ID); 

        }

        public void ChangeCardList()
        {
            if (m_aiPlayer == null)
                return;

            if (String.IsNullOrEmpty(m_aiPlayer.m_roomUUID))
                return;
            if (m_isSend)
                return;

            Debug.Log("ChangeCardList");

            requestChangeCards send = new requestChangeCards();
            // The hand is fetched again at send time, not taken from the constructor argument. No
            // room seating the player gives no hand.
            m_CardList = RoomControll.Instance.GetArrayUser(m_aiPlayer.m_ID)?.Find(card => card.m_target_str_id == m_aiPlayer.m_ID);
            if (m_CardList != null)
            {
                // keptCards is a working copy that RemoveOverlap_ShapeToNumber trims; the stored
                // hand is left as it is.
                List<string> keptCards = new List<string>(m_CardList.m_CardList);
                List<string> changeCards = new List<string>();
                var patternCount = m_CardList.checkEqualPatternCardCount();
                // When checkEqualPatternCardCount returns 4, nothing is trimmed and an empty
                // discard list is sent.
                if(patternCount != 4)
                {
                    RemoveOverlap_ShapeToNumber(ref keptCards);
                    // Discards are the cards that RemoveOverlap_ShapeToNumber dropped from the
                    // working copy keptCards.
                    foreach (var item in m_CardList.m_CardList)
                    {
                        if (keptCards.Contains(item) == false)
                            changeCards.Add(item);
                    }
                }           
                send.array_change_cards = changeCards.ToArray();
            }
            else
            {
                // With no hand found, the request still goes out, naming no cards.
                send.array_change_cards = new string[] { };
            }
            send.str_user_id = m_aiPlayer.m_ID;
            string jsonSend = JsonReader.ToJson(send);
            Debug.Log("Try Send ChangeCardList");
            // Set before Send, so the finalizer or a second call reaching this method stops at the
            // m_isSend check.
            m_isSend = true;
            m_aiPlayer.m_SocketManager.Send("requestChangeCards", new JSONObject(jsonSend));
        }

        public enum CheckEnm
        {
            NotSame, AreSame, SingleSame, DoubleSame 
        }
        /// <summary>
        /// Runs three passes. In pass two, among cards that share only a pattern, the
        /// lowest-numbered card of each pattern stays; two cards of one pattern numbered 2 and 9
        /// keep the 2. Pass three relabels the cards and, for each number held by more than one
        /// card, removes the first such card met; of two cards numbered 3, one goes.
        /// </summary>
        public void RemoveOverlap_ShapeToNumber(ref List<string> cards)
        {

            var result = CheckCardPack(ref cards);

            // Cards clashing in both suit and number are dropped first.
            if(result.Where(x => x.Value == CheckEnm.DoubleSame).Count() > 0)
            {
                foreach (var card in result.Where(x => x.Value == CheckEnm.DoubleSame))
                    cards.Remove(card.Key);
                result = CheckCardPack(ref cards);
            }

            foreach (var card in result.Where(x => x.Value == CheckEnm.SingleSame))
            {

                // Aggregate keeps the lower number and returns b on a tie. The labels date from
                // before this loop's removals, so cards.Contains guards each Remove.
                var topCard = result.Where(x => x.Value == CheckEnm.SingleSame && x.Key[0] == card.Key[0]).Aggregate((a, b) =>
                {
                    var valueA = int.Parse(a.Key.Substring(2));
                    var valueB = int.Parse(b.Key.Substring(2));
                    return (valueA < valueB) ? a : b;
                }).Key;
                if (topCard != card.Key)
                {
                    if(cards.Contains(card.Key))
                        cards.Remove(card.Key);
                }
            }

            result = CheckCardPack(ref cards);

            var beforeValue = new List<int>();
            // beforeValue records numbers already reduced, so only one card per number is removed.
            foreach (var card in result.Where(x => x.Value == CheckEnm.AreSame))
            {
                var value = int.Parse(card.Key.Substring(2));
                if (!beforeValue.Contains(value) && cards.Contains(card.Key))
                {
                    beforeValue.Add(value);
                    cards.Remove(card.Key);
                }
                
            }
                
          
        }

        /// <summary>
        /// Labels each card: DoubleSame when it shares a pattern with some other card and a number
        /// with some other card, SingleSame for a pattern only, AreSame for a number only, NotSame
        /// otherwise. The first character is read as the pattern and the text from the third
        /// character on as the number, which int.Parse must accept. Each card string must be
        /// distinct, since it becomes a dictionary key.
        /// </summary>
        private Dictionary<string, CheckEnm> CheckCardPack(ref List<string> cards)
        {


            Dictionary<string, CheckEnm> results = new Dictionary<string, CheckEnm>();
                

            foreach (var card in cards)
            {
            
                CheckEnm result = CheckEnm.NotSame;
                
                int value = int.Parse(card.Substring(2));
                var samePattern = cards.FindAll(x => x != card && (x[0] == card[0]));
                var sameNumber = cards.FindAll(x => x != card && (value == int.Parse(x.Substring(2))));
                if (samePattern != null && samePattern.Count > 0 && sameNumber != null && sameNumber.Count > 0)
                {
                    result = CheckEnm.DoubleSame;
                }
                else
                if (samePattern != null && samePattern.Count > 0)
                {
                    result = CheckEnm.SingleSame;
                }
                else if (sameNumber != null && sameNumber.Count > 0)
                {
                    result = CheckEnm.AreSame;
                }
                results.Add(card, result);
            }

            return results;
        }

        /// <summary>
        /// Returns false once the task has sent the swap.
        /// </summary>
        public override bool Frame()
        {
            return m_isDone;
        }


        public override bool Release()
        {
            return true;
        }


    }
}
