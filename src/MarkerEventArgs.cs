/*
 * Event data carrying one MarkerControl, fixed at construction; nothing checks it for null.
 */
using System;

namespace InteractiveMap
{
    public class MarkerEventArgs : EventArgs
    {
        private readonly MarkerControl m_Marker;

        public MarkerEventArgs(MarkerControl marker)
        {
            m_Marker = marker;
        }

        public MarkerControl Marker
        {
            get { return m_Marker; }
        }
    }
}
