/*
 * Thin wrappers over Newtonsoft.Json for reading and writing objects, plus a serializable log
 * record.
 */
using System;

using BaduggiAIProj; 

namespace BaduggiAIProj.Object
{
    public class JsonReader
    {
        /// <summary>
        /// Prints the JSONObject to text and passes it to the string overload, so both overloads
        /// deserialize the same way.
        /// </summary>
        public static TSerializerClass FromJson<TSerializerClass>(JSONObject data)
        {
            return FromJson<TSerializerClass>(data.Print());
        }

        public static TSerializerClass FromJson<TSerializerClass>(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TSerializerClass>(data);
        }

        public static string ToJson(object data)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(data);
        }
    }
    [Serializable]
    public class LogData
    {
        public string RoomName;
        public string RoomUUID;
        public System.Collections.Generic.List<string> playerList;
        public int isReStart = 0;
        public LogData() { }
    }
}
