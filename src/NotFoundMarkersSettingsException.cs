/*
 * Message-only exception type, adding nothing beyond the base Exception.
 */
using System;

namespace InteractiveMap
{
    public class NotFoundMarkersSettingsException : Exception
    {
        public NotFoundMarkersSettingsException(string message)
            : base(message)
        {
        }
    }
}
