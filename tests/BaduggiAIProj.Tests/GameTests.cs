/*
 * xUnit tests that run bots through StandIn and check the shared state they leave:
 * PlayerControll.m_SocketList for the started bots, RoomControll.Instance for rooms, and StandIn's
 * log for sent packets. Each test sets StandIn's config, starts a row of bots, steers them by
 * forcing their lobby or scene state, stepping events by hand or feeding packets to RecvPacket,
 * then polls with WaitUntil. Every test ends with StandIn.StopBots.
 */
using BaduggiAIProj.Controller;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace BaduggiAIProj.Tests
{
    public class GameTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so StandIn.Start runs before every test.
        /// </summary>
        public GameTests()
        {
            StandIn.Start();
        }

        /// <summary>
        /// A bot counts as having played once its profile records at least one win or loss; the
        /// tests use this as the sign that a game ended for it.
        /// </summary>
        private static bool Played(AIPlayer bot)
        {
            return bot.m_UserObject.mem_n_win + bot.m_UserObject.mem_n_lose > 0;
        }

        [Fact]
        public void RowOfBotsPlaysAWholeGameAndComesBack()
        {
            StandIn.Config(50, 50, 0, 0);
            // One row keyed 10 with first number 11 and count 3 gives btest011 to btest013, whose
            // AIPlayer objects are read back from m_SocketList.
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 11, 3 } });
            AIPlayer[] bots = PlayerControll.m_SocketList.Values.ToArray();
            StandIn.WaitUntil(() => bots.Any(Played), 240, "no game ended");
            // Every turn of the game was answered by a bot, none by the stand-in's time-out.
            Assert.False(StandIn.Logged("timed out"));
            // Each bot that played must be back in the lobby or sit in a room whose state is WAIT
            // again; a room FindRoom no longer knows gives null, which fails unless the bot is in
            // the lobby.
            StandIn.WaitUntil(() => bots.Where(Played).All(bot => bot.m_SceneState == SceneState.Lobby
                || RoomControll.Instance.FindRoom(bot.m_roomUUID)?.m_RoomData.m_State == eRoomState.WAIT), 20, "the players did not leave or regame");
            StandIn.StopBots();
        }

        [Fact]
        public void JoinWithNoRoomFailsAndTheBotLaterMakesARoom()
        {
            StandIn.Config(100, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [100] = new[] { 21, 1 } });
            // With count 1 the row holds only btest021.
            AIPlayer bot = PlayerControll.m_SocketList["btest021"];
            // Needs the lobby frame to be running a CEventJoinRoom that got its reply; while
            // m_LobbyFrame is still null the ?. makes the check false.
            StandIn.WaitUntil(() => bot.m_LobbyFrame?.m_aiEvent is CEventJoinRoom join && join.isRecvOK, 30, "no FAIL_JOIN_ROOM");
            // The config is changed after the failed join, and the next wait looks for a room
            // whose master is this bot.
            StandIn.Config(0, 100, 0, 0);
            StandIn.WaitUntil(() => RoomControll.Instance.FindRoom(bot.m_roomUUID)?.m_RoomData.m_RoomMasterName == bot.m_ID, 30, "no room made");

            // A join whose reply never comes ends after the rejoin wait all the same.
            AIPlayer lost = new AIPlayer("btest022", "123456", 1, 30, 100);
            lost.Start();
            // A profile is set by hand, copying only the first bot's money.
            lost.m_UserObject = new userObject { mem_n_money = bot.m_UserObject.mem_n_money };
            CEventJoinRoom join = new CEventJoinRoom();
            join.Init(lost);
            // The join is stepped by hand, and Frame returning false is taken as the event having
            // finished.
            StandIn.WaitUntil(() => !join.Frame(), 10, "the join waited for its reply for ever");
            StandIn.StopBots();
        }

        [Fact]
        public void BotSittingOutAGameLeavesOnce()
        {
            StandIn.Config(0, 0, 0, 0, 1);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 71, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest071"];
            // The bot is seated in a room already in GAME_PLAY, and its scene is set to Room so it
            // acts as if it were inside.
            StandIn.AddRoom("play-room", eRoomState.GAME_PLAY, bot);
            bot.m_SceneState = SceneState.Room;
            StandIn.WaitUntil(() => StandIn.Logged("<- btest071 requestGameOut"), 10, "the bot did not leave");
            // A further second passes after the first requestGameOut, and the count must still be
            // 1, so the request is sent once while the bot keeps running.
            Thread.Sleep(1000);
            Assert.Equal(1, StandIn.Count("<- btest071 requestGameOut"));
            StandIn.RemoveRoom("play-room", bot);
            StandIn.StopBots();
        }

        [Fact]
        public void GameEndAsksForTheNextGameOnce()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 81, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest081"];
            StandIn.AddRoom("end-room", eRoomState.GAME_PLAY, bot);
            // A room with bots alone is left after the re-game request.
            CEventGameEnd ended = new CEventGameEnd("end-room", bot.m_ID);
            ended.Init(bot);
            // The game-end event is built for this room and bot and stepped by hand until Frame
            // returns false.
            StandIn.WaitUntil(() => !ended.Frame(), 10, "the game end did not finish");
            StandIn.WaitUntil(() => StandIn.Logged("requestGameOut {\"str_user_id\":\"btest081\",\"str_room_uuid\":\"end-room\"}"), 10, "the bot did not leave");
            // Exactly one re-game request for the room is allowed; the pattern ends after the room
            // id, so fields after it are not part of the match.
            Assert.Equal(1, StandIn.Count("requestReGame {\"mem_str_room_uuid\":\"end-room\""));
            StandIn.RemoveRoom("end-room", bot);

            // A room already dropped is asked for again all the same.
            CEventGameEnd gone = new CEventGameEnd("end-room", bot.m_ID);
            gone.Init(bot);
            StandIn.WaitUntil(() => !gone.Frame(), 10, "the game end did not finish");
            // The count going from 1 to 2 shows the dropped room was asked for again.
            StandIn.WaitUntil(() => StandIn.Count("requestReGame {\"mem_str_room_uuid\":\"end-room\"") == 2, 10, "no re-game asked");

            // A bot stopped during the wait: the event's finalizer does not throw, and leaves.
            StandIn.AddRoom("stop-room", eRoomState.GAME_PLAY, bot);
            CEventGameEnd stopped = new CEventGameEnd("stop-room", bot.m_ID);
            stopped.Init(bot);
            bot.StopAi();
            // C# code cannot call Finalize directly, so it is reached through reflection; calling
            // it after StopAi checks how it handles a stopped bot.
            typeof(CEventGameEnd).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(stopped, null);
            StandIn.WaitUntil(() => StandIn.Logged("requestGameOut {\"str_user_id\":\"btest081\",\"str_room_uuid\":\"stop-room\"}"), 10, "the stopped bot did not leave");
            StandIn.RemoveRoom("stop-room", bot);
            bot.Init_Ai();
            StandIn.StopBots();
        }

        [Fact]
        public void RealUserInABotsRoomIsPassedOver()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 91, 1 } });
            AIPlayer bot = PlayerControll.m_SocketList["btest091"];
            int id = bot.m_UserObject.mem_n_id;
            // Anonymous objects shaped like a packet's seat entries; the bot seat reuses the bot's
            // own n_id at index 0, the real user sits at index 1.
            var botSeat = new { str_user_id = bot.m_ID, n_id = id, n_state = 0, n_index = 0, n_ai_grade = 1, array_holding_cards = new[] { "S_5", "D_6", "H_7", "C_8" } };
            var realSeat = new { str_user_id = "real01", n_id = 99999, n_state = 0, n_index = 1, n_ai_grade = 1, array_holding_cards = new[] { "S_1", "D_2", "H_3", "C_4" } };
            // A join with real_user set and both seats listed must leave the room with two player
            // entries.
            bot.RecvPacket(StandIn.Event("ntJoinRoom", new { mem_nickname = "real01", str_uuid = "real-room", n_state = 0, str_masterName = bot.m_ID, real_user = true, array_users = new[] { botSeat, realSeat } }));
            RoomControll.RoomDataGroup room = RoomControll.Instance.FindRoom("real-room");
            Assert.Equal(2, room.m_RoomData.m_RoomPlayerDataList.Count);

            // The real user sits first at the start, so no bot logs the room; the bot bets all the same.
            bot.RecvPacket(StandIn.Event("ntStartPlay", new { mem_str_uuid = "real-room", array_users = new[] { realSeat, botSeat } }));
            bot.RecvPacket(StandIn.Event("ntStartBetting", new { str_start_bet_user_id = bot.m_ID }));
            StandIn.WaitUntil(() => StandIn.Logged("<- btest091 requestBetting"), 10, "the bot did not bet");

            // The real user's turn to change cards is left to it.
            bot.RecvPacket(StandIn.Event("ntChangeCard", new { currentUser = bot.m_ID, nextUser = "real01", n_id = id, array_change_cards = new string[0], array_new_Card = new string[0] }));

            // A real user dealt after the bot keeps its hand in the room.
            bot.RecvPacket(StandIn.Event("ntStartPlay", new { mem_str_uuid = "real-room", array_users = new[] { botSeat, realSeat } }));
            // The room's hands follow the array_users order of the second ntStartPlay: the bot,
            // then real01.
            Assert.Equal(new[] { bot.m_ID, "real01" }, room.m_ArrayUserList.Select(hand => hand.m_target_str_id));
            StandIn.RemoveRoom("real-room", bot);
            StandIn.StopBots();
        }

        [Fact]
        public void StoppedRowStartsAgainWhole()
        {
            StandIn.Config(0, 0, 0, 0);
            Dictionary<int, int[]> rows = new Dictionary<int, int[]> { [10] = new[] { 31, 3 } };
            StandIn.StartBots(rows);
            // The players of the first start are kept to be checked after the restart.
            AIPlayer[] stopped = PlayerControll.m_SocketList.Values.ToArray();
            StandIn.StopBots();
            // The running window is closed and a server button pressed again.
            Thread.Sleep(1000);
            StandIn.StartBots(rows);
            Thread.Sleep(1000);
            // The three bots btest031 to btest033 have profiles again after the second start.
            Assert.Equal(3, PlayerControll.m_SocketList.Values.Count(bot => bot.m_UserObject != null));
            // Each player from the first start must have had m_Frame cleared.
            Assert.All(stopped, bot => Assert.Null(bot.m_Frame));
            StandIn.StopBots();
        }

        [Fact]
        public void BotJoiningARoomInPlaySitsOutThatGame()
        {
            StandIn.Config(0, 0, 0, 0);
            StandIn.StartBots(new Dictionary<int, int[]> { [10] = new[] { 41, 3 } });
            // Sorting by ID makes bots[0] btest041, bots[1] btest042 and bots[2] btest043.
            AIPlayer[] bots = PlayerControll.m_SocketList.Values.OrderBy(bot => bot.m_ID).ToArray();
            // Forcing the lobby state makes the first bot make a room, whose id is then read from
            // m_roomUUID.
            bots[0].m_LobbyFrame.m_LobbyState = LobbyState.MakeRoom;
            StandIn.WaitUntil(() => RoomControll.Instance.FindRoom(bots[0].m_roomUUID) != null, 20, "no room made");
            RoomControll.RoomDataGroup room = RoomControll.Instance.FindRoom(bots[0].m_roomUUID);
            // The second bot is sent to join, and the wait needs that room to reach GAME_PLAY.
            bots[1].m_LobbyFrame.m_LobbyState = LobbyState.JoinRoom;
            StandIn.WaitUntil(() => room.m_RoomData.m_State == eRoomState.GAME_PLAY, 20, "no game started");

            AIPlayer late = bots[2];
            late.m_LobbyFrame.m_LobbyState = LobbyState.JoinRoom;
            // The third bot joins mid-game and its seat must show UserState.WAIT; seats may be
            // null, hence seat?.
            StandIn.WaitUntil(() => room.m_RoomData.m_RoomPlayerDataList.Find(seat => seat?.str_user_id == late.m_ID)?.n_state == UserState.WAIT,
                20, "the bot did not join the game in play");
            StandIn.WaitUntil(() => Played(bots[0]), 120, "the game did not end");
            // When the first bot's game ends, the late bot must still have no result.
            Assert.False(Played(late));
            // Afterwards it must either play the next game or leave the room.
            StandIn.WaitUntil(() => Played(late) || late.m_roomUUID != room.m_RoomData.m_UUID, 60, "the bot neither played nor left");
            StandIn.StopBots();
        }
    }
}
