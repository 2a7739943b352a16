using BaduggiAIProj.Controller;
using BaduggiAIProj.RecvData;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BaduggiAIProj.Tests
{
    public class RuleTests
    {
        public RuleTests()
        {
            StandIn.Start();
        }

        private static array_users Hand(string id, params string[] cards)
        {
            return new array_users { m_target_str_id = id, m_CardList = cards.ToList() };
        }

        [Fact]
        public void BotAsksForItsRowsStakeWhileItsMoneyAllows()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [100] = new[] { 31, 1 }, [3000] = new[] { 32, 1 } });
            Assert.Equal(100, PlayerControll.m_SocketList["btest031"].GetMinimumAmount());
            AIPlayer bot3000 = PlayerControll.m_SocketList["btest032"];
            Assert.Equal(3000, bot3000.GetMinimumAmount());
            bot3000.m_UserObject.mem_n_money = 100000;
            Assert.Equal(-1, bot3000.GetMinimumAmount());
            StandIn.StopBots();
        }

        [Fact]
        public void MadeHandGradesAboveBaseAndTwoBase()
        {
            Assert.Equal(grade.GOLF, Hand("a", "S_1", "D_2", "H_3", "C_4").calMyGrade());
            Assert.Equal(grade.BASE_4, Hand("a", "S_1", "S_2", "H_3", "C_4").calMyGrade());
            Assert.Equal(grade.TWO_BASE_4, Hand("a", "S_1", "S_2", "H_3", "H_4").calMyGrade());
        }

        [Fact]
        public void ChangeCardKeepsAHandOfFourSuitsAndGivesBackARepeatedSuit()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 41, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest041"];
            // Four suits make a made hand, which is kept whole, the pair of 1s too.
            array_users hand = Hand(bot.m_ID, "S_1", "D_1", "H_3", "C_4");
            RoomControll.RoomDataList.Add(new RoomControll.RoomDataGroup
            {
                m_RoomData = new RoomData { m_UUID = "change-room", m_RoomPlayerDataList = new List<RoomPlayerData> { new RoomPlayerData { str_user_id = bot.m_ID } } },
                m_Arry_UserList = new List<array_users> { hand },
            });
            bot.m_roomUUID = "change-room";
            new CEventChangeCard(hand).Init(bot);
            StandIn.WaitUntil(() => StandIn.Logged("requestChangeCards {\"str_user_id\":\"btest041\",\"array_change_cards\":[]}"), 10, "a made hand was not kept");

            hand.m_CardList = new List<string> { "S_1", "S_5", "H_3", "C_4" };
            new CEventChangeCard(hand).Init(bot);
            StandIn.WaitUntil(() => StandIn.Logged("requestChangeCards {\"str_user_id\":\"btest041\",\"array_change_cards\":[\"S_5\"]}"), 10, "the repeated suit was not given back");
            RoomControll.RoomDataList.RemoveAll(room => room.m_RoomData.m_UUID == "change-room");
            bot.m_roomUUID = string.Empty;
            StandIn.StopBots();
        }

        [Fact]
        public void LobbyUsesTheSafeAndTheRewardWhenOnlyTheirChecksPass()
        {
            StandIn.Config(0, 0, 100, 100);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 51, 1 } });
            userObject user = PlayerControll.m_SocketList["btest051"].m_UserObject;
            StandIn.WaitUntil(() => user.mem_n_coffers > 0 && user.mem_n_reward == 0, 30, "the safe or the reward was not used");
            StandIn.StopBots();
        }
    }
}
