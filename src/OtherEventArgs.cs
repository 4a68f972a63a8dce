/*
 * Event data holding one Other, set once in the constructor and exposed read-only.
 */
using System;

namespace InteractiveMap
{
    public class OtherEventArgs : EventArgs
    {
        private readonly Other m_Other;

        public OtherEventArgs(Other other)
        {
            m_Other = other;
        }

        public Other Other
        {
            get { return m_Other; }
        }
    }
}
