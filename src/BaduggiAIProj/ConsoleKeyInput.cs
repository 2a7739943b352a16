using System;
using System.Windows.Forms;

namespace BaduggiAIProj
{
    public static class ConsoleKeyInput
    {
        /// <summary>
        /// Lets through digits and editing keys such as backspace; any other key is refused.
        /// </summary>
        public static bool OnlyInput_ToInt(KeyPressEventArgs e)
        {
            return char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// True when a key waits on the console and it is the given one.
        /// </summary>
        public static bool GetKey(ConsoleKey key)
        {
            return Console.KeyAvailable && Console.ReadKey(true).Key == key;
        }
    }
}
