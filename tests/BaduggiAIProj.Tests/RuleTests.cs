using BaduggiAIProj.Controller;
using BaduggiAIProj.RecvData;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace BaduggiAIProj.Tests
{
    public class RuleTests
    {
        public RuleTests()
        {
            // xUnit builds a new instance for every test, but Start returns at once after the
            // first launch, so the server starts only once.
            StandIn.Start();
        }

        /// <summary>
        /// Cards are written as suit_number, for example S_1 for the spade 1.
        /// </summary>
        private static array_users Hand(string id, params string[] cards)
        {
            return new array_users { m_target_str_id = id, m_CardList = cards.ToList() };
        }

        [Fact]
        public void BotAsksForItsRowsStakeWhileItsMoneyAllows()
        {
            StandIn.Config(0, 0, 0, 0);
            // Each row maps a stake to two numbers; the first one shows up as the bot's id, so 31
            // gives btest031.
            StandIn.StartBots(new Dictionary<int, int[]> { [100] = new[] { 31, 1 }, [3000] = new[] { 32, 1 }, [10] = new[] { 61, 1 } });
            Assert.Equal(100, PlayerControll.m_SocketList["btest031"].GetMinimumAmount());
            AIPlayer bot3000 = PlayerControll.m_SocketList["btest032"];
            Assert.Equal(3000, bot3000.GetMinimumAmount());
            bot3000.m_UserObject.mem_n_money = 100000;
            // With the wallet raised to 100000, the 3000 bot is expected to give -1 instead of its
            // stake.
            Assert.Equal(-1, bot3000.GetMinimumAmount());
            // A bot moved out of its room asks to join at its stake again, the lowest one too.
            AIPlayer bot10 = PlayerControll.m_SocketList["btest061"];
            bot10.RecvPacket(StandIn.Event("ntMoveRoom", new { n_id = bot10.m_UserObject.mem_n_id, b_is_move_room = true, b_is_realUser = false }));
            StandIn.WaitUntil(() => StandIn.Logged("requestJoinRoom {\"str_account_id\":\"btest061\",\"room_type\":\"1\",\"stakes\":\"10\""), 10, "the moved bot did not join again");
            StandIn.StopBots();
        }

        [Fact]
        public void MadeHandGradesAboveBaseAndTwoBase()
        {
            Assert.Equal(grade.GOLF, Hand("a", "S_1", "D_2", "H_3", "C_4").calMyGrade());
            Assert.Equal(grade.BASE_4, Hand("a", "S_1", "S_2", "H_3", "C_4").calMyGrade());
            // Suits S S H H make two repeated pairs, which is one grade below a single repeat
            // (BASE_4).
            Assert.Equal(grade.TWO_BASE_4, Hand("a", "S_1", "S_2", "H_3", "H_4").calMyGrade());
            // A repeated number is no 4.
            Assert.NotEqual(grade.GOLF, Hand("a", "S_1", "D_1", "H_2", "C_3").calMyGrade());
        }

        [Fact]
        public void ChangeCardKeepsAHandOfFourSuitsAndGivesBackARepeatedSuit()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 45, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest045"];
            // Four suits make a made hand, which is kept whole, the pair of 1s too.
            array_users hand = Hand(bot.m_ID, "S_1", "D_1", "H_3", "C_4");
            StandIn.AddRoom("change-room", eRoomState.WAIT, bot);
            // CEventChangeCard looks up the hand in the room's user list, so the hand must be
            // added there.
            RoomControll.Instance.FindRoom("change-room").m_ArrayUserList.Add(hand);
            new CEventChangeCard(hand).Init(bot);
            StandIn.WaitUntil(() => StandIn.Logged("requestChangeCards {\"str_user_id\":\"btest045\",\"array_change_cards\":[]}"), 10, "a made hand was not kept");

            // S_1 and S_5 share a suit, so exactly one spade should go back, and the test expects
            // S_5.
            hand.m_CardList = new List<string> { "S_1", "S_5", "H_3", "C_4" };
            new CEventChangeCard(hand).Init(bot);
            StandIn.WaitUntil(() => StandIn.Logged("requestChangeCards {\"str_user_id\":\"btest045\",\"array_change_cards\":[\"S_5\"]}"), 10, "the repeated suit was not given back");

            // The spade that also repeats a number goes, though the club clashes with nothing.
            hand.m_CardList = new List<string> { "S_1", "S_6", "D_6", "C_3" };
            new CEventChangeCard(hand).Init(bot);
            StandIn.WaitUntil(() => StandIn.Logged("requestChangeCards {\"str_user_id\":\"btest045\",\"array_change_cards\":[\"S_6\"]}"), 10, "the card clashing twice was kept");

            // A swap that found no room is not sent later, when the event is finalized.
            bot.m_roomUUID = string.Empty;
            hand.m_CardList = new List<string> { "S_2", "S_7", "H_3", "C_4" };
            CEventChangeCard lost = new CEventChangeCard(hand);
            lost.Init(bot);
            // 1.5 s is longer than the 0.8 s maximum card change wait set by Config, so the event
            // has already acted while the bot had no room.
            Thread.Sleep(1500);
            bot.m_roomUUID = "change-room";
            // Finalize is not public, so reflection calls it to run the finalizer's path with the
            // room restored.
            typeof(CEventChangeCard).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lost, null);
            Thread.Sleep(500);
            Assert.False(StandIn.Logged("requestChangeCards {\"str_user_id\":\"btest045\",\"array_change_cards\":[\"S_7\"]}"));
            StandIn.RemoveRoom("change-room", bot);

            // A swap for a room that no longer seats the bot gives back nothing, and still ends.
            bot.m_roomUUID = "change-room";
            // The room was removed, but the uuid still points at it.
            CEventChangeCard gone = new CEventChangeCard(hand);
            gone.Init(bot);
            // Frame returning false means the event has ended.
            StandIn.WaitUntil(() => !gone.Frame(), 10, "the swap did not end");
            bot.m_roomUUID = string.Empty;
            StandIn.StopBots();
        }

        [Fact]
        public void LobbyUsesTheSafeAndTheRewardWhenOnlyTheirChecksPass()
        {
            // The join and make checks are set to 0 and the coffers and reward checks to 100.
            StandIn.Config(0, 0, 100, 100);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 51, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest051"];
            userObject user = bot.m_UserObject;
            StandIn.WaitUntil(() => user.mem_n_coffers > 0 && user.mem_n_reward == 0, 30, "the safe or the reward was not used");

            // A wallet past the int range deposits all but 40000.
            StandIn.Config(0, 0, 0, 0);
            CEventCoffers coffers = new CEventCoffers();
            coffers.Init(bot);
            Thread.Sleep(1000);
            // 3000000000 is larger than int.MaxValue (2147483647), so it is sent as a string, and
            // the test expects a deposit of 3000000000 − 40000 = 2999960000.
            coffers.RecvPacket(StandIn.Event("responseConnectCoffer", new { mem_money = "3000000000", mem_coffers = "0", mem_conn_coffer = true }));
            StandIn.WaitUntil(() => StandIn.Logged("requestCoffersDeposit {\"amount\":\"2999960000\"}"), 10, "the deposit was not the wallet less 40000");
            StandIn.StopBots();
        }
    }
}
