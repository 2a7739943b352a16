/*
 * Holds the AI player's own account state. The JSON constructor copies the server fields by key.
 * Lobby events later overwrite money, reward, bell count and key gauge from their replies. Socket
 * ID, room type and state are never read from JSON.
 */
using System;

namespace BaduggiAIProj
{
    [Serializable]
    public class userObject
    {
        /// <summary>
        /// Leaves every field at its default: null strings and zero numbers.
        /// </summary>
        public userObject()
        {

        }
        public userObject(JSONObject data)
        {
            // The user ID is read from the key 'str_userid', without the underscore that
            // 'str_nickname' has.
            data.GetField(ref mem_str_user_id, "str_userid");
            data.GetField(ref mem_str_nickname, "str_nickname");
            data.GetField(ref mem_n_id, "n_id");
            data.GetField(ref mem_n_level, "n_level");
            data.GetField(ref mem_n_star_level, "n_star_level");
            data.GetField(ref mem_n_sex, "n_sex");
            data.GetField(ref mem_n_win, "n_win");
            data.GetField(ref mem_n_lose, "n_lose");
            data.GetField(ref mem_n_coffers, "n_coffers");
            data.GetField(ref mem_n_money, "n_money");
            data.GetField(ref mem_n_reward, "n_reward");
            data.GetField(ref mem_n_bell_count, "n_bell_count");
            data.GetField(ref mem_n_avata, "n_avata");
            data.GetField(ref mem_f_key_gauge, "f_key_gauge");
            data.GetField(ref mem_f_star_gauge, "f_star_gauge");
            data.GetField(ref mem_f_bell_gauge, "f_bell_gauge");
        }
        public string mem_str_user_id;
        public string mem_str_nickname;
        public string mem_str_socket_id;//로컬
        public int mem_n_id;
        public int mem_n_level;
        public int mem_n_star_level;
        public int mem_n_sex;
        public int mem_n_win;
        public int mem_n_lose;
        public int mem_n_avata;
        public int mem_n_bell_count;
        public int mem_n_room_type;//로컬
        public int mem_n_state;//로컬
        /// <summary>
        /// Coffers, money and reward are long, so the JSON values are read through the long
        /// overload of GetField.
        /// </summary>
        public long mem_n_coffers;
        public long mem_n_money;
        public long mem_n_reward;
        public float mem_f_key_gauge;
        public float mem_f_star_gauge;
        public float mem_f_bell_gauge;
    }
}
