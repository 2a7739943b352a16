/*
 * Holds one AI member's profile as plain public fields: account and nickname, level and star
 * level, win and loss counts, money and reward, gauges, bell count, room type, a channel range and
 * an AI level.
 */
using System;

namespace BaduggiAIProj
{
    [Serializable]
    public class AI_JsonDataClass
    {
        public int mem_id;
        public string account_id;
        public string mem_nickname;
        public int mem_level;
        public int mem_star_level;
        public int mem_sex;
        public int mem_win;
        public int mem_lose;
        public int mem_coffers;
        public long mem_money;
        public long mem_reward;
        public int mem_conn_coffer;
        public float mem_key_gauge;
        public float mem_star_gauge;
        public int mem_avata;
        public float mem_bell_gauge;
        public int mem_bell_count;
        public int room_type;
        public int mem_channel_min;
        public int mem_channel_max;
        public int mem_ai_level;
    }
}
