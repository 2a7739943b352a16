using BaduggiAIProj.Object;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Log 정보를 관리하는 객체입니다.
/// </summary>
public class LogManager : Singleton<LogManager> 
{
    /// <summary>
    /// 로그 객체 리스트
    /// </summary>
    public List<BaduggiAIProj.Object.LogData> m_Logdatas;

    /// <summary>
    /// Static lock shared by every caller, so concurrent Output calls write the file one at a time.
    /// </summary>
    private static object outputlog = new object();

    /// <summary>
    /// 파일 로그 생성기입니다. 로그파일 이름은 프로세스 ID입니다
    /// </summary>
    /// <param name="log_data">로그</param>
    /// <param name="isNew">기존 로그를 지우고 새로 쓸것인가? </param>
    public void Output(string log_data, bool isNew = false)
    {
        // The whole read-append-write sequence runs under the lock. Without it, two writers could
        // each read the old text and one line would be lost.
        lock (outputlog)
        {
            bool isExist = Directory.Exists("./Output");
            if (!isExist)
                Directory.CreateDirectory("./Output");

            // One file per process id, so several instances running side by side do not write into
            // the same log.
            string strpath = "./Output" + string.Format("/Game_BettingLog_{0}.txt", Process.GetCurrentProcess().Id);
            string strfuturelog = string.Empty;

            // The log is appended by rereading the whole file and rewriting it, so each call costs
            // time proportional to the file size. With isNew set, the previous contents are
            // dropped.
            if (isNew == false)
            {
                if (File.Exists(strpath))
                {
                    strfuturelog = File.ReadAllText(strpath);
                }

            }

            // A newline is placed before each entry, so the file always starts with an empty line.
            strfuturelog += "\n" + log_data;

            File.WriteAllText(strpath, strfuturelog);
        }

    }
}
