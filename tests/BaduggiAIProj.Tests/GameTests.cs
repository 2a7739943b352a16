using BaduggiAIProj.Controller;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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

        [Fact]
        public void StoppedRowStartsAgainWhole()
        {
            StandIn.Config(0, 0, 0, 0);
            Dictionary<int, int[]> rows = new Dictionary<int, int[]> { [10] = new[] { 31, 3 } };
            StandIn.StartBots(rows);
            AIPlayer[] stopped = PlayerControll.m_SocketList.Values.ToArray();
            StandIn.StopBots();
            // The running window is closed and a server button pressed again.
            Thread.Sleep(1000);
            StandIn.StartBots(rows);
            Thread.Sleep(1000);
            Assert.Equal(3, PlayerControll.m_SocketList.Values.Count(bot => bot.m_UserObject != null));
            Assert.All(stopped, bot => Assert.Null(bot.m_Frame));
            StandIn.StopBots();
        }

        [Fact]
        public void BotJoiningARoomInPlaySitsOutThatGame()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 41, 3 } });
            AIPlayer[] bots = PlayerControll.m_SocketList.Values.OrderBy(bot => bot.m_ID).ToArray();
            bots[0].m_LobbyFrame.m_LobbyState = LobbyState.MakeRoom;
            StandIn.WaitUntil(() => RoomControll.Instance.FindRoom(bots[0].m_roomUUID) != null, 20, "no room made");
            RoomControll.RoomDataGroup room = RoomControll.Instance.FindRoom(bots[0].m_roomUUID);
            bots[1].m_LobbyFrame.m_LobbyState = LobbyState.JoinRoom;
            StandIn.WaitUntil(() => room.m_RoomData.m_State == eRoomState.GAME_PLAY, 20, "no game started");

            AIPlayer late = bots[2];
            late.m_LobbyFrame.m_LobbyState = LobbyState.JoinRoom;
            StandIn.WaitUntil(() => room.m_RoomData.m_RoomPlayerDataList.Find(seat => seat?.str_user_id == late.m_ID)?.n_state == UserState.WAIT,
                20, "the bot did not join the game in play");
            StandIn.WaitUntil(() => Played(bots[0]), 120, "the game did not end");
            Assert.False(Played(late));
            StandIn.WaitUntil(() => Played(late) || late.m_roomUUID != room.m_RoomData.m_UUID, 60, "the bot neither played nor left");
            StandIn.StopBots();
        }
    }
}
