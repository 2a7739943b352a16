using BaduggiAIProj.Controller;

using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// 주요 게임 루틴을 관리하는 객체입니다.
/// </summary>
public class MainFrame : Singleton<MainFrame>
{
    private Thread m_FrameThread;

    /// <summary>
    /// 종료인지 확인하는 변수
    /// </summary>
    bool m_isRun;

    /// <summary>
    /// 프레임 리스트를 관리하는 객체(미사용)
    /// </summary>
    public List<Func<bool>> m_FrameList;

    /// <summary>
    /// 방제거시 통신을 끊을 목록 객체
    /// </summary>
    public List<string> RemoveList;

    /// <summary>
    /// 초기화 내용
    /// </summary>
    public override void Init()
    {
        RemoveList = new List<string>();
        m_isRun = true;
        // The frame loop runs on its own background thread, so closing the launcher ends the
        // process, and starts before base.Init.
        m_FrameThread = new Thread(Frame);
        m_FrameThread.IsBackground = true;
        m_FrameThread.Start();

        base.Init();
    }

    /// <summary>
    /// 메인 프레임입니다
    /// </summary>
    public override void Frame()
    {
        // Runs roughly every 100 ms until m_isRun is false. Nothing shown here clears it; Release
        // stops the thread with Abort instead.
        while (m_isRun)
        {
            SocketFrame();

            Thread.Sleep(100);
        }

        base.Frame();
    }


    private object lockObject = new object();

    /// <summary>
    /// 방제거후 통신을 끊을 목록입니다 프레임내에서 방을 연이어 만드는 작업을 하기 때문에 주로 방 제거가 요청이 있을때 방 목록 갯신이 된후에 삭제를 요청한다.
    /// 그렇기 때문에 요청이 끝난 즉시 프레임에서 방을 삭제를 하면 크래쉬가 나기 때문에 방 제거후 프레임 로직이 끝난 즉시 통신 로직을 삭제하기 위해 목록 객체를 만들어먹엇다.
    /// </summary>
    /// <param name="item"></param>
    public void AddRemove(string item)
    {
        lock (lockObject)
        {
            RemoveList.Add(item);
        }
    }



    /// <summary>
    /// 각 생선된 방별 소켓 통신 프레임
    /// </summary>
    public void SocketFrame()
    {

        bool isErrorSocket = false;
        // The whole pass over m_SocketList is held under lockStopObject, so other code that takes
        // this lock cannot change the list mid-iteration.
        lock (lockStopObject)
        {
            if (PlayerControll.m_SocketList != null && PlayerControll.m_SocketList.Count > 0)
            {
                foreach (var item in PlayerControll.m_SocketList)
                {
                    // Entries queued for removal get a "disconnect" message and skip their normal
                    // update on this pass. The queue is read under lockObject, which AddRemove
                    // writes it under.
                    bool isRemove;
                    lock (lockObject)
                        isRemove = RemoveList.Contains(item.Key);
                    if (isRemove)
                    {
                        item.Value.m_SocketManager?.Send("disconnect");
                        continue;
                    }

                    if (item.Value.m_SocketManager == null)
                        continue;

                    if (!item.Value.m_SocketManager.IsConnected)
                        continue;

                    // A socket marked open whose underlying connection has dropped is queued for
                    // removal. The message box is shown once per pass, however many sockets
                    // failed.
                    if (item.Value.m_SocketManager.isOpen && !item.Value.m_SocketManager.socket.IsConnected)
                    {
                        AddRemove(item.Key);

                        isErrorSocket = true;
                    }
                    else
                    {
                        // Order matters here: the ping runs first, then Update, then the socket
                        // thread, for each live connection.
                        item.Value.m_SocketManager.RunPingThread();
                        item.Value.m_SocketManager.Update();

                        item.Value.m_SocketManager.RunSocketThread();
                    }




                }

                
            }
        }

        if (isErrorSocket)
        {
            // Shown outside the lock, so the blocking dialog does not hold up threads waiting on
            // lockStopObject.
            MessageBox.Show("Server 와 연결이 끊어졌습니다.");
        }

        lock (lockObject)
        {
            if (RemoveList.Count > 0)
            {
                // Queued keys are removed and the queue is emptied under lockObject, the same lock
                // AddRemove uses.
                // A dropped bot stops its AI thread; one dropped before its login has no frame yet.
                RemoveList.ForEach(x =>
                {
                    if (PlayerControll.m_SocketList.TryGetValue(x, out var bot) && bot.m_Frame != null)
                        bot.StopAi();
                    PlayerControll.m_SocketList.Remove(x);
                });
                RemoveList.Clear();
            }
        }
    }

    /// <summary>
    /// 프레임 스레드를 종료하는 함수
    /// </summary>
    public override void Release()
    {
        base.Release();

        if (m_FrameThread != null)
            m_FrameThread.Abort();

        m_FrameThread = null;
    }

    public object lockStopObject = new object();
}
