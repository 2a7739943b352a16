using System;

namespace BaduggiAIProj
{
    /// <summary>
    /// One random source shared by every bot thread.
    /// </summary>
    public class cRandom : Singleton<cRandom>
    {
        private Random m_Random = new Random();

        /// <summary>
        /// A number from min up to max, max left out; min when the range is empty.
        /// </summary>
        public int GetRandom(int min, int max)
        {
            if (max <= min)
                return min;
            lock (m_Random)
                return m_Random.Next(min, max);
        }

        public float GetRandom(float min, float max)
        {
            lock (m_Random)
                return min + (max - min) * (float)m_Random.NextDouble();
        }

        /// <summary>
        /// True when a number drawn from min to max falls below condition.
        /// </summary>
        public bool isRandom(int min, int max, int condition)
        {
            return GetRandom(min, max) < condition;
        }
    }
}
