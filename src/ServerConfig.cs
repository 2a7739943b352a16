/*
 * Reads server URLs and a JSON document from files under Resources, with paths relative to the
 * process's current directory, and parses the file again on every access instead of caching it.
 * URL and GetURL both take the "Server url config" object from Config.json and pick its "Dev",
 * "Local" or "Stage" field, by m_ServerType or by argument, storing that object in m_ConfigFile as
 * they go. AiToGetField walks nested keys in AiCondition.json, and SaveData overwrites that file.
 */
using System;


using System.IO;
using Newtonsoft.Json;

/// <summary>
/// WebServer url을 받기위한 객체
/// </summary>
public static class ServerConfig
{
    private static JSONObject m_ConfigFile;
    public static string URL
    {
        get
        {
            string url = string.Empty;

            m_ConfigFile = new JSONObject(File.ReadAllText("Resources/Config.json")).GetField("Server url config");
            switch (m_ServerType)
            {
                case ServerType.eDev:
                    m_ConfigFile.GetField(ref url, "Dev");
                    break;
                case ServerType.eLocal:
                    m_ConfigFile.GetField(ref url, "Local");
                    break;
                case ServerType.eStage:
                    m_ConfigFile.GetField(ref url, "Stage");
                    break;
            }

            return url;
        }
    }

    public static string GetURL(ServerType serverType)
    {
        string url = string.Empty;

        m_ConfigFile = new JSONObject(File.ReadAllText("Resources/Config.json")).GetField("Server url config");
        switch (serverType)
        {
            case ServerType.eDev:
                m_ConfigFile.GetField(ref url, "Dev");
                break;
            case ServerType.eLocal:
                m_ConfigFile.GetField(ref url, "Local");
                break;
            case ServerType.eStage:
                m_ConfigFile.GetField(ref url, "Stage");
                break;
        }

        return url;
    }

    /// <summary>
    /// 서버 타입을 정의합니다.
    /// </summary>
    public enum ServerType
    {
        eLocal = 0,
        eDev = 1,
        eStage = 2
    }


    public static ServerType m_ServerType = ServerType.eLocal;



    public static JSONObject m_AiDataFile
    {
        get
        {
            return new JSONObject(File.ReadAllText("./Resources/AiCondition.json"));
        }
    }

    public static JSONObject AiToGetField(params string[] key)
    {
        JSONObject json = m_AiDataFile;

        // Each key descends one level, so ("a", "b") returns the value at a.b; with no keys the
        // whole parsed document is returned.
        for (int i = 0; i < key.Length; i++)
        {
            json = json.GetField(key[i]);
        }

        return json;
    }

    public static void SaveData(JSONObject node)
    {
        // Any exception from the write is caught and discarded, so a failed save reports nothing.
        try
        {
            File.WriteAllText("./Resources/AiCondition.json", node.Print());
        }
        catch (Exception)
        {
        }
    }
}
