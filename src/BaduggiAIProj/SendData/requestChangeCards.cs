using System;

namespace BaduggiAIProj.SendData
{
    /// <summary>
    /// The requestChangeCards payload: the cards given back.
    /// </summary>
    [Serializable]
    public class requestChangeCards
    {
        public string str_user_id;
        public string[] array_change_cards;
    }
}
