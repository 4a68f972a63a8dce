/*
 * Holds the Other array passed in by reference, so later changes to that array are visible to
 * handlers.
 */
using System;

namespace InteractiveMap
{
    public class OthersEventArgs : EventArgs
    {
        private readonly Other[] m_Others;

        public OthersEventArgs(Other[] others)
        {
            m_Others = others;
        }

        public Other[] Others
        {
            get { return m_Others; }
        }
    }
}
