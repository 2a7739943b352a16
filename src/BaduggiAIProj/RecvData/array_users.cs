/*
 * Holds one seat's hand as card strings of the form pattern_number and ranks that hand. calMyGrade
 * counts distinct patterns to pick a family. Four patterns try the fixed number sets 1-2-3-4,
 * 1-2-3-5 and 1-2-4-5 before falling back to a made grade; three give a base, two a two-base, and
 * any other count a none grade. Within each family, the highest number from getHighNumber picks
 * the exact grade.
 */
namespace BaduggiAIProj.RecvData
{
    using System.Collections.Generic;
    using BaduggiAIProj;
    /// <summary>
    /// Filled by Recv_Game_Start with the target's id, its nickname when it is a bot, and its
    /// cards.
    /// </summary>
    [System.Serializable]
    public class array_users
    {
        public string m_target_str_id;
        public string m_target_str_nickname;
        public List<string> m_CardList;

        public grade calMyGrade() 
        {
            // Example: A_1, B_2, C_3, D_5 gives four patterns; the 1-2-3-4 check fails for lack of
            // a 4 and the 1-2-3-5 check passes, giving SECOND. A_2, A_7, B_4, C_9 gives three
            // patterns and a high of 9, giving BASE_9.
            int count = checkEqualPatternCardCount();
            if (count == 4)
            {
                if (checkMadeGrade(new string[] { "1", "2", "3", "4" }))
                {
                    return grade.GOLF;
                }
                else if (checkMadeGrade(new string [] {"1","2","3","5" }))
                {
                    return grade.SECOND;
                }
                else if (checkMadeGrade(new string[] { "1", "2", "4", "5" }))
                {
                    return grade.THIRD;
                }
                else // 마지막으로 MADE..............
                {
                    return checkMadeNum();
                }
            }
            else if (count == 3)
            {
                return checkBaseNum();
            }
            else if (count == 2)
            {
                return checkTwoBaseNum();
            }

            // Reached for one pattern, for more than four patterns, and for an empty list, which
            // counts zero patterns and scores NONE_1.
            return checkNone();
        }

        /// <summary>
        /// Counts the different patterns in the hand: 4 for a made hand, 3 for a base, 2 for a
        /// two-base. For example, patterns A,A,B,B give 2.
        /// </summary>
        public int checkEqualPatternCardCount()
        {
            List<string> patterns = new List<string>();
            foreach (string card in m_CardList)
            {
                // Text before the first underscore is the pattern; a card with no underscore
                // counts its whole text as one pattern.
                string pattern = card.Split('_')[0];
                if (!patterns.Contains(pattern))
                    patterns.Add(pattern);
            }

            return patterns.Count;
        }
        /// <summary>
        /// True when every requested number is held by some card.
        /// </summary>
        public bool checkMadeGrade(string[] array_check_nums) 
        {
            int count = 0;
            // 만약 1234라면 카드 체크 무늬 체크 없이 총 4가지 카드만 가리면됨........
            foreach (string check_num in array_check_nums)
            {
                foreach (string card in m_CardList)
                {
                    // Numbers are compared as text with the part after the first underscore, so a
                    // card without an underscore throws IndexOutOfRangeException.
                    string[] parts = card.Split('_');
                    if (check_num != parts[1])
                        continue;
                    // A requested number counts once, however many cards hold it.
                    count++;
                    break;
                }
            }
            return array_check_nums.Length == count;
        }

        /// <summary>
        /// Maps the highest number to a made grade; a high of 4 or less, or above 13, returns NONE.
        /// </summary>
        public grade checkMadeNum() 
        {
            int number = getHighNumber();
            switch (number)
            {
                case 5: return grade.MADE_5;
                case 6: return grade.MADE_6;
                case 7: return grade.MADE_7;
                case 8: return grade.MADE_8;
                case 9: return grade.MADE_9;
                case 10: return grade.MADE_10;
                case 11: return grade.MADE_J;
                case 12: return grade.MADE_Q;
                case 13: return grade.MADE_K;
                case 1: 
                case 2: 
                case 3: 
                case 4: 
                default: return grade.NONE;
            }
        }

        /// <summary>
        /// Maps the highest number to a base grade; a high of 3 or less, or above 13, returns NONE.
        /// </summary>
        public grade checkBaseNum()
        {
            int number = getHighNumber();
            switch (number)
            {
                case 4: return grade.BASE_4;
                case 5: return grade.BASE_5;
                case 6: return grade.BASE_6;
                case 7: return grade.BASE_7;
                case 8: return grade.BASE_8;
                case 9: return grade.BASE_9;
                case 10: return grade.BASE_10;
                case 11: return grade.BASE_J;
                case 12: return grade.BASE_Q;
                case 13: return grade.BASE_K;
                case 1:
                case 2:
                case 3:
                default: return grade.NONE;
            }
        }

        /// <summary>
        /// Uses the same bounds as checkBaseNum, mapped onto the two-base grades.
        /// </summary>
        public grade checkTwoBaseNum()
        {
            int number = getHighNumber();
            switch (number)
            {
                case 4: return grade.TWO_BASE_4;
                case 5: return grade.TWO_BASE_5;
                case 6: return grade.TWO_BASE_6;
                case 7: return grade.TWO_BASE_7;
                case 8: return grade.TWO_BASE_8;
                case 9: return grade.TWO_BASE_9;
                case 10: return grade.TWO_BASE_10;
                case 11: return grade.TWO_BASE_J;
                case 12: return grade.TWO_BASE_Q;
                case 13: return grade.TWO_BASE_K;
                case 1:
                case 2:
                case 3:
                default: return grade.NONE;
            }
        }

        /// <summary>
        /// Every high from 1 to 13 has its own none grade; any other value returns NONE.
        /// </summary>
        public grade checkNone() {
            int number = getHighNumber();
            switch (number)
            {
                case 1: return grade.NONE_1;
                case 2: return grade.NONE_2;
                case 3: return grade.NONE_3;
                case 4: return grade.NONE_4;
                case 5: return grade.NONE_5;
                case 6: return grade.NONE_6;
                case 7: return grade.NONE_7;
                case 8: return grade.NONE_8;
                case 9: return grade.NONE_9;
                case 10: return grade.NONE_10;
                case 11: return grade.NONE_J;
                case 12: return grade.NONE_Q;
                case 13: return grade.NONE_K;
                default: return grade.NONE;
            }
        }

        public int getHighNumber()
        {
            // Starts at 1, so an empty list returns 1, and only a strictly higher number replaces
            // it; int.Parse throws FormatException on a non-numeric part. Example: numbers 3, 11,
            // 7 yield 11.
            int high = 1; // A가 무조건 젤 약하다 치고
            foreach (string card in m_CardList)
            {
                string[] parts = card.Split('_');
                int number = int.Parse(parts[1]);
                if (number <= high)
                    continue;

                high = number;
            }
            return high;
        }
    }
}
