/*
 * Defines string constants, SEND_ names whose values start with "request" and RECV_ names whose
 * values start with "response", "nt", "broadCast" or other prefixes, plus one iterator that yields
 * a fixed subset of the RECV_ values. Because the members are const, their values are embedded
 * into each referencing assembly when it compiles, so changing a value needs those assemblies
 * rebuilt.
 */
using System.Collections.Generic;

/// <summary>
/// 각 이름을 상수로 관리하는 클래스
/// </summary>
public class ConstString
{
    public const string RECV_UPDATE_MONEY = "ntUpdateGameMoney";
    public const string RECV_ERROR_PACKET = "responseError";

    public const string RECV_CHANGE_NOTICE = "broadCastNotice";

    /// <summary>
    /// The RECV_ block further down repeats this block's order for login, room creation, the coffer
    /// group, the reward group, user list, join, room list and jackpot, each RECV_ name sharing its
    /// SEND_ partner's suffix.
    /// </summary>
    public const string SEND_SOCKET_LOGIN = "requestSocketLogin";
    public const string SEND_CREATE_ROOM = "requestCreateRoom";

    public const string SEND_CONNECT_COFFER = "requestConnectCoffer";
    public const string SEND_COFFERS_DEPOSIT = "requestCoffersDeposit";
    public const string SEND_COFFERS_WITH_DRAW = "requestCoffersWithDraw";
    public const string SEND_COFFERS_LOG = "requestCoffersLog";

    public const string SEND_USE_REWARD = "requestUseReward";
    public const string SEND_REWARD_LOG = "requestRewardLog";

    public const string SEND_USER_LIST = "requestUserList";
    public const string SEND_JOIN_ROOM = "requestJoinRoom";

    public const string SEND_ROOM_LIST = "requestRoomList";

    public const string SEND_JACKPOT = "requestGetJackpot";








    public const string RECV_SOCKET_LOGIN = "responseSocketLogin";

    public const string RECV_CREATE_ROOM = "responseCreateRoom";

    public const string RECV_CONNECT_COFFER = "responseConnectCoffer";
    public const string RECV_COFFERS_DEPOSIT = "responseCoffersDeposit";
    public const string RECV_COFFERS_WITH_DRAW = "responseCoffersWithDraw";
    public const string RECV_COFFERS_LOG = "responseCoffersLog";

    public const string RECV_USE_REWARD = "responseUseReward";
    public const string RECV_REWARD_LOG = "responseRewardLog";

    public const string RECV_USER_LIST = "responseUserList";
    /// <summary>
    /// RECV_JOIN_ROOM's value uses the "nt" prefix, not "response", so it does not follow the
    /// request/response pairing seen in SEND_CREATE_ROOM and RECV_CREATE_ROOM.
    /// </summary>
    public const string RECV_JOIN_ROOM = "ntJoinRoom";

    public const string RECV_ROOM_LIST = "responseRoomList";

    public const string RECV_JACKPOT = "responseGetJackpot";

    public const string RECV_PLAYING_INFO = "ntPlayingInfo";

    public const string RECV_GAME_START = "ntStartPlay";
    public const string RECV_ROUND_START = "ntStartRound";
    public const string RECV_BETTING_START = "ntStartBetting";
    public const string RECV_BETTING_INFO = "ntBetting";
    public const string RECV_CHANGE_CARD_INFO = "ntChangeCard";
    public const string RECV_NEXT_BETTING_USER = "ntNextBettingUserId";
    public const string RECV_GAME_END = "ntGameEnd";

    public const string RECV_MOVE_ROOM = "ntMoveRoom";

    public const string RECV_REAL_USER = "ntRealUserRoom";
    public const string RECV_GAME_OUT_RESERVATION = "ntGameOut";
    public const string RECV_RENEWAL_DATA = "renwalData";

    public const string RECV_AI_RENWAL_USER = "ai_renewal_user";

    public const string RECV_DELETE_ROOM = "broadCastDeleteRoom";







    public const string SEND_GAME_OUT = "requestGameOut";
    public const string SEND_MOVE_ROOM = "requestMoveRoom";
    public const string SEND_CANCEL_MOVE_ROOM = "requestCancelRvMoveOut";
    public const string SEND_CANCEL_GAME_OUT = "requestCancelRvGameOut";

    public const string SEND_MY_CHANGE_CARD = "requestChangeCards";
    public const string SEND_MY_BETTING = "requestBetting";

    public const string SEND_RE_GAME = "requestReGame";

    public const string SEND_REAL_USER = "requestRealUserRoom";





    /// <summary>
    /// Yields the seven values from RECV_GAME_START to RECV_GAME_END in declaration order, lazily,
    /// and each foreach restarts from RECV_GAME_START. RECV_PLAYING_INFO, RECV_MOVE_ROOM and the
    /// other nt-prefixed values are not included, so adding one to this sequence means adding a
    /// yield here.
    /// </summary>
    public static IEnumerable<string> GetGamePacketEnumerator()
    {
        yield return RECV_GAME_START;
        yield return RECV_ROUND_START;
        yield return RECV_BETTING_START;
        yield return RECV_BETTING_INFO;
        yield return RECV_CHANGE_CARD_INFO;
        yield return RECV_NEXT_BETTING_USER;
        yield return RECV_GAME_END;
    }
}
