namespace BaduggiAIProj
{
    public enum SceneState
    {
        Lobby,
        Room
    }

    public enum LobbyState
    {
        None,
        Jackpot_Bell,
        Jackpot_Key,
        JoinRoom,
        MakeRoom,
        Coffers,
        Reward
    }

    public enum RoomState
    {
        None,
        BettingStart,
        BettingPlaying,
        ChangeCard,
        GameEnd
    }

    /// <summary>
    /// Room and seat states as the server numbers them.
    /// </summary>
    public enum eRoomState
    {
        WAIT = 0,
        GAME_PLAY = 1
    }

    public enum UserState
    {
        WAIT = 0,
        GAME_PLAY = 1
    }

    /// <summary>
    /// The server's n_round_count; 0, before the first change, has no name.
    /// </summary>
    public enum RoundState
    {
        MORNIN = 1,
        AFTERNOON = 2,
        EVENING = 3
    }

    /// <summary>
    /// The bets of current_round_betting_infos, numbered as the n_betting_type the bots send.
    /// </summary>
    public enum eBettingCode
    {
        BETTING_PING = 1,
        BETTING_CALL = 2,
        BETTING_NOT_HALF = 3
    }

    public enum eRetCode
    {
        FAIL_JOIN_ROOM = -6
    }

    /// <summary>
    /// Hand grades from the best, GOLF, to the worst, NONE.
    /// </summary>
    public enum grade
    {
        GOLF, SECOND, THIRD,
        MADE_5, MADE_6, MADE_7, MADE_8, MADE_9, MADE_10, MADE_J, MADE_Q, MADE_K,
        BASE_4, BASE_5, BASE_6, BASE_7, BASE_8, BASE_9, BASE_10, BASE_J, BASE_Q, BASE_K,
        TWO_BASE_4, TWO_BASE_5, TWO_BASE_6, TWO_BASE_7, TWO_BASE_8, TWO_BASE_9, TWO_BASE_10, TWO_BASE_J, TWO_BASE_Q, TWO_BASE_K,
        NONE_1, NONE_2, NONE_3, NONE_4, NONE_5, NONE_6, NONE_7, NONE_8, NONE_9, NONE_10, NONE_J, NONE_Q, NONE_K,
        NONE
    }
}
