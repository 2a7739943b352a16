using BaduggiAIProj.AI;
using System;
using System.Threading;

namespace BaduggiAIProj.Controller
{
    /// <summary>
    /// Runs each bot's AI frame on a background thread of its own.
    /// </summary>
    public class ThreadControll : Singleton<ThreadControll>
    {
        /// <summary>
        /// Ticks the frame about every 100 ms while frame.isRun holds; an exception in a tick is
        /// logged and the loop goes on.
        /// </summary>
        public void StartThread(int channel, AiFrame frame)
        {
            Thread thread = new Thread(() =>
            {
                while (frame.isRun)
                {
                    try
                    {
                        frame.Frame();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    Thread.Sleep(100);
                }
            });
            thread.Name = "AI channel " + channel;
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
