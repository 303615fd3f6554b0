/*
 * Carries an ad view log made of a viewing time and a map from string keys to ints, written to
 * JSON under the keys "1" and "2".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ALLATRO.Services.Ad
{
    public class RequestViewAdLog
    {
        public RequestViewAdLog()
        {
        }

        public RequestViewAdLog(int viewingTime, Dictionary<string, int> status)
        {
            ViewingTime = viewingTime;
            Status = status;
        }

        [JsonProperty("1")]
        public int ViewingTime { get; set; }

        [JsonProperty("2")]
        public Dictionary<string, int> Status { get; set; }
    }
}
