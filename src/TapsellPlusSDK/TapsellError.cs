/*
 * Serializable record pairing a zone id with an error message, set through the constructor or the
 * public fields.
 */
using System;

namespace TapsellPlusSDK
{
    [Serializable]
    public class TapsellError
    {
        public string zoneId;
        public string message;


        public TapsellError()
        {
        }

        public TapsellError(string zoneId, string message)
        {
            this.zoneId = zoneId;
            this.message = message;
        }
    }
}
