/*
 * Holds process-wide settings as public static fields and four switch-based lookups over a fixed
 * set of 62 card strings such as "1_100", "3_1_A" or "14". GetCardStringToNumber returns the
 * leading number, GetCardStringToPoint sorts a string into 100, 10, 5 or 1, and
 * GetCardStringToIndex packs the strings into 51 slots from 0 to 50, which GetCardIndexToString
 * turns back into strings. Each lookup matches whole strings exactly and case-sensitively, and
 * returns -1, or "" from the reverse lookup, for anything outside its table.
 */
using WebSocketSharp;


public static class GlobalStaticData
{
    /// <summary>
    /// These are plain static fields, not constants, so code elsewhere can reassign them at
    /// runtime.
    /// </summary>
    public static int WINDOWSIZE_WIDTH = 1024;
    public static int WINDOWSIZE_HEIGHT = 768;

    /// <summary>
    /// roomtype and RoomType are two separate fields that differ only in case; both start at 1, and
    /// assigning one leaves the other unchanged.
    /// </summary>
    public static int roomtype = 1;

    /// <summary>
    /// Held in a mutable static field, so the notice text can be replaced at runtime.
    /// </summary>
    public static string NOTICE_TEXT = "즐거운 게임 되세요.";

    /// <summary>
    /// Six fixed names, so valid indexes are 0 to 5; any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string[] ROOM_NAME = { "올인될때까지 한판", "즐거운 게임 한판", "타짜들 모두 모여라", "아무나 환영 합니다", "오늘도 게임 한판", "어서오세요" };

    public static int RoomMaxCount = 52;
    /// <summary>
    /// Static initializers run in textual order, so this reads RoomMaxCount as 52 and stores 48; it
    /// is computed only once, so later changes to RoomMaxCount do not move RoomMinCount.
    /// </summary>
    public static int RoomMinCount = RoomMaxCount - 4;

    public static float fStartMoveSpeed = 2000.0f;
    public static float fHandSwapMoveSpeed = 3000.0f;
    public static float fGetMoveSpeed = 5000.0f;
    public static float fBetMoveSpeed = 6000.0f;

    public static int RoomType = 1;



    /// <summary>
    /// Returns the number before the first underscore for every listed string, e.g. "8_10" gives 8
    /// and "14" gives 14. It matches whole strings and does not parse, so an unlisted variant such
    /// as "8_5" or "08_10" gives -1, as does null.
    /// </summary>
    public static int GetCardStringToNumber(string _str)
    {
        switch (_str)
        {
            // Groups 1 to 11 each list five strings, group 12 lists four, group 13 two and 14 one,
            // the same 62 strings the index lookup accepts.
            case "1_100":
            case "1_5":
            case "1_1":
            case "1_1_A":
            case "1_1_B":
                return 1;

            case "2_10":
            case "2_5":
            case "2_1":
            case "2_1_A":
            case "2_1_B":
                return 2;

            case "3_100":
            case "3_5":
            case "3_1":
            case "3_1_A":
            case "3_1_B":
                return 3;

            case "4_10":
            case "4_5":
            case "4_1":
            case "4_1_A":
            case "4_1_B":
                return 4;

            case "5_10":
            case "5_5":
            case "5_1":
            case "5_1_A":
            case "5_1_B":
                return 5;


            case "6_10":
            case "6_5":
            case "6_1":
            case "6_1_A":
            case "6_1_B":
                return 6;

            case "7_10":
            case "7_5":
            case "7_1":
            case "7_1_A":
            case "7_1_B":
                return 7;


            case "8_100":
            case "8_10":
            case "8_1":
            case "8_1_A":
            case "8_1_B":
                return 8;

            case "9_10":
            case "9_5":
            case "9_1":
            case "9_1_A":
            case "9_1_B":
                return 9;

            case "10_10":
            case "10_5":
            case "10_1":
            case "10_1_A":
            case "10_1_B":
                return 10;

            case "11_100":
            case "11_2":
            case "11_1":
            case "11_1_A":
            case "11_1_B":
                return 11;

            case "12_100":
            case "12_10":
            case "12_5":
            case "12_2":
                return 12;

            case "13_2":
            case "13_3":
                return 13;

            case "14":
                return 14;
        }

        // Reached for null and for every string not listed above.
        return -1;
    }

    /// <summary>
    /// Sorts strings with a middle 100 into 100, those with 10 into 10, those with 5 into 5, and
    /// the rest into 1, including "11_2", "12_2", "13_2" and "13_3", whose middle part is 2 or 3.
    /// "14" is not listed here, so it gives -1 even though GetCardStringToNumber accepts it.
    /// </summary>
    public static int GetCardStringToPoint(string _str)
    {

        switch (_str)
        {
            case "1_100":
            case "3_100":
            case "8_100":
            case "11_100":
            case "12_100":
                return 100;

            case "2_10":
            case "4_10":
            case "5_10":
            case "6_10":
            case "7_10":
            case "8_10":
            case "9_10":
            case "10_10":
            case "12_10":
                return 10;

            case "1_5":
            case "2_5":
            case "3_5":
            case "4_5":
            case "5_5":
            case "6_5":
            case "7_5":
            case "9_5":
            case "10_5":
            case "12_5":
                return 5;

            case "1_1":
            case "1_1_A":
            case "1_1_B":
            case "2_1":
            case "2_1_A":
            case "2_1_B":
            case "3_1":
            case "3_1_A":
            case "3_1_B":
            case "4_1":
            case "4_1_A":
            case "4_1_B":
            case "5_1":
            case "5_1_A":
            case "5_1_B":
            case "6_1":
            case "6_1_A":
            case "6_1_B":
            case "7_1":
            case "7_1_A":
            case "7_1_B":
            case "8_1":
            case "8_1_A":
            case "8_1_B":
            case "9_1":
            case "9_1_A":
            case "9_1_B":
            case "10_1":
            case "10_1_A":
            case "10_1_B":
            case "11_2":
            case "11_1":
            case "11_1_A":
            case "11_1_B":
            case "12_2":
            case "13_2":
            case "13_3":
                return 1;
        }

        return -1;
    }

    /// <summary>
    /// Gives four consecutive slots to each of groups 1 to 11, so group n starts at 4 × (n − 1):
    /// for "8_10", group 8 starts at 28 and its second entry lands on 29. Group 12 fills 44 to 47,
    /// group 13 fills 48 and 49, and "14" takes 50.
    /// </summary>
    public static int GetCardStringToIndex(string _str)
    {
        switch (_str)
        {
            case "1_100":
                return 0;

            case "1_5":
                return 1;

            // A plain "_1" string and its "_1_A" form share one slot in each of groups 1 to 11, so
            // five strings map to four slots; here "1_1" and "1_1_A" both give 2.
            case "1_1":
            case "1_1_A":
                return 2;

            case "1_1_B":
                return 3;



            case "2_10":
                return 4;

            case "2_5":
                return 5;

            case "2_1":
            case "2_1_A":
                return 6;

            case "2_1_B":
                return 7;



            case "3_100":
                return 8;

            case "3_5":
                return 9;

            case "3_1":
            case "3_1_A":
                return 10;

            case "3_1_B":
                return 11;



            case "4_10":
                return 12;

            case "4_5":
                return 13;

            case "4_1":
            case "4_1_A":
                return 14;

            case "4_1_B":
                return 15;


            case "5_10":
                return 16;

            case "5_5":
                return 17;

            case "5_1":
            case "5_1_A":
                return 18;

            case "5_1_B":
                return 19;




            case "6_10":
                return 20;

            case "6_5":
                return 21;

            case "6_1":
            case "6_1_A":
                return 22;

            case "6_1_B":
                return 23;



            case "7_10":
                return 24;

            case "7_5":
                return 25;

            case "7_1":
            case "7_1_A":
                return 26;

            case "7_1_B":
                return 27;



            case "8_100":
                return 28;

            case "8_10":
                return 29;

            case "8_1":
            case "8_1_A":
                return 30;

            case "8_1_B":
                return 31;



            case "9_10":
                return 32;

            case "9_5":
                return 33;

            case "9_1":
            case "9_1_A":
                return 34;

            case "9_1_B":
                return 35;




            case "10_10":
                return 36;

            case "10_5":
                return 37;

            case "10_1":
            case "10_1_A":
                return 38;

            case "10_1_B":
                return 39;




            // Group 11 has no "_5" or "_10" string, so "11_2" takes its second slot, 41.
            case "11_100":
                return 40;

            case "11_2":
                return 41;

            case "11_1":
            case "11_1_A":
                return 42;

            case "11_1_B":
                return 43;



            case "12_100":
                return 44;

            case "12_10":
                return 45;

            case "12_5":
                return 46;

            case "12_2":
                return 47;



            case "13_2":
                return 48;

            case "13_3":
                return 49;



            case "14":
                return 50;
        }

        return -1;
    }

    /// <summary>
    /// Inverts GetCardStringToIndex for 0 to 50. Where two strings share a slot, the "_A" form
    /// comes back, so "3_1" goes to 10 and returns as "3_1_A"; a round trip through the index turns
    /// plain "_1" strings into their "_A" form and keeps every other listed string unchanged.
    /// </summary>
    public static string GetCardIndexToString(int _n)
    {
        switch(_n)
        {
            case 0:
                return "1_100";

            case 1:
                return "1_5";

            case 2:
                return "1_1_A";

            case 3:
                return "1_1_B";



            case 4:
                return "2_10";

            case 5:
                return "2_5";

            case 6:
                return "2_1_A";

            case 7:
                return "2_1_B";



            case 8:
                return "3_100";

            case 9:
                return "3_5";

            case 10:
                return "3_1_A";

            case 11:
                return "3_1_B";


            case 12:
                return "4_10";

            case 13:
                return "4_5";

            case 14:
                return "4_1_A";

            case 15:
                return "4_1_B";



            case 16:
                return "5_10";

            case 17:
                return "5_5";

            case 18:
                return "5_1_A";

            case 19:
                return "5_1_B";



            case 20:
                return "6_10";

            case 21:
                return "6_5";

            case 22:
                return "6_1_A";

            case 23:
                return "6_1_B";



            case 24:
                return "7_10";

            case 25:
                return "7_5";

            case 26:
                return "7_1_A";

            case 27:
                return "7_1_B";



            case 28:
                return "8_100";

            case 29:
                return "8_10";

            case 30:
                return "8_1_A";

            case 31:
                return "8_1_B";



            case 32:
                return "9_10";

            case 33:
                return "9_5";

            case 34:
                return "9_1_A";

            case 35:
                return "9_1_B";



            case 36:
                return "10_10";

            case 37:
                return "10_5";

            case 38:
                return "10_1_A";

            case 39:
                return "10_1_B";



            case 40:
                return "11_100";

            case 41:
                return "11_2";

            case 42:
                return "11_1_A";

            case 43:
                return "11_1_B";



            case 44:
                return "12_100";

            case 45:
                return "12_10";

            case 46:
                return "12_5";

            case 47:
                return "12_2";



            case 48:
                return "13_2";

            case 49:
                return "13_3";



            case 50:
                return "14";
        }

        // Reached for negative numbers and anything above 50, so callers that compare the result
        // with a card string or pass it on must handle it.
        return "";
    }
}
