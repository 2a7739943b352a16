using BaduggiAIProj.Controller;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BaduggiAIProj.Tests
{
    public class GameTests
    {
        public GameTests()
        {
            StandIn.Start();
        }

        private static bool Played(AIPlayer bot)
        {
            return bot.m_UserObject.mem_n_win + bot.m_UserObject.mem_n_lose > 0;
        }

        [Fact]
        public void RowOfBotsPlaysAWholeGameAndComesBack()
        {
            StandIn.Config(50, 50, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 11, 3 } });
            AIPlayer[] bots = PlayerControll.m_SocketList.Values.ToArray();
            StandIn.WaitUntil(() => bots.Any(Played), 240, "no game ended");
            // Every turn of the game was answered by a bot, none by the stand-in's time-out.
            Assert.False(StandIn.Logged("timed out"));
            StandIn.WaitUntil(() => bots.Where(Played).All(bot => bot.m_SceneState == SceneState.Lobby
                || RoomControll.Instance.FindRoom(bot.m_roomUUID)?.m_RoomData.m_State == eRoomState.WAIT), 20, "the players did not leave or regame");
            StandIn.StopBots();
        }

        [Fact]
        public void JoinWithNoRoomFailsAndTheBotLaterMakesARoom()
        {
            StandIn.Config(100, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [100] = new[] { 21, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest021"];
            StandIn.WaitUntil(() => bot.m_LobbyFrame?.m_aiEvent is CEventJoinRoom join && join.isRecvOK, 30, "no FAIL_JOIN_ROOM");
            StandIn.Config(0, 100, 0, 0);
            StandIn.WaitUntil(() => RoomControll.Instance.FindRoom(bot.m_roomUUID)?.m_RoomData.m_RoomMasterName == bot.m_ID, 30, "no room made");
            StandIn.StopBots();
        }
    }
}
