using System;
using System.Collections.Generic;

namespace BaduggiAIProj.AI
{
    /// <summary>
    /// One step of a bot's tree: running it runs its action, then each next node whose check
    /// holds, in the order they were added.
    /// </summary>
    public class AiNode
    {
        private Action m_Action;
        private List<KeyValuePair<AiNode, Func<bool>>> m_NextList = new List<KeyValuePair<AiNode, Func<bool>>>();

        public AiNode(Action action)
        {
            m_Action = action;
        }

        public AiNode AddNext(AiNode next, Func<bool> check)
        {
            m_NextList.Add(new KeyValuePair<AiNode, Func<bool>>(next, check));
            return this;
        }

        public void Run()
        {
            m_Action();
            foreach (var next in m_NextList)
            {
                if (next.Value())
                    next.Key.Run();
            }
        }
    }

    /// <summary>
    /// A bot's tree; each tick runs the root, while isRun holds.
    /// </summary>
    public class AiFrame
    {
        private AiNode m_Root;
        public bool isRun = false;

        public AiFrame(AiNode root)
        {
            m_Root = root;
        }

        public void Frame()
        {
            m_Root.Run();
        }
    }
}
