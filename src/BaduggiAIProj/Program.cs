/*
 * Starts the Windows Forms app on Form1. ExitGame polls a console key in a busy loop; when the key
 * is pressed, it clears the shared player controller if one is set and ends the process with exit
 * code 0.
 */
using System;
using System.Windows.Forms;

using BaduggiAIProj.Controller;

namespace BaduggiAIProj
{
    public static class Program
    {
        public static PlayerControll playerControll = null;
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WindowsFormsApp1.Form1());
        }
        static void ExitGame(ConsoleKey _exitGameKey)
        {
            while (true)
            {
                if (ConsoleKeyInput.GetKey(_exitGameKey))
                {
                    playerControll?.Clear();
                    Environment.Exit(0);
                }
            }
        }
    }
}
