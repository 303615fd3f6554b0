/*
 * Maps the numeric JSON keys "1" to "6" of one ad reply onto image and store URLs, priority, ad
 * log id, title and description.
 */
using Newtonsoft.Json;

namespace ALLATRO.Services.Ad
{
    public class ResponseAd
    {
        public ResponseAd()
        {
        }

        [JsonProperty("1")]
        public string UrlImg { get; set; }

        [JsonProperty("2")]
        public string UrlStore { get; set; }

        [JsonProperty("3")]
        public int Priority { get; set; }

        [JsonProperty("4")]
        public string AdLogId { get; set; }

        [JsonProperty("5")]
        public string Title { get; set; }

        [JsonProperty("6")]
        public string Description { get; set; }
    }
}
