/*
 * Builds the body of an ad request, which Newtonsoft.Json writes with the keys "1" to "4" instead
 * of property names. The four-argument constructor takes every field as given. The two-argument
 * one reads the current Unity screen orientation, sets OS to Android and clamps the limit to at
 * least 1.
 */
using Newtonsoft.Json;
using ALLATRO.Services.Ad;
using UnityEngine;

namespace ALLATRO.Services.Ad
{
    public class RequestAd
    {
        public RequestAd()
        {
        }

        public RequestAd(int orientation, int os, int showType, int limit)
        {
            Orientation = orientation;
            OS = os;
            ShowType = showType; 
            Limit = limit;
        }

        /// <summary>
        /// If the screen reports none of the listed portrait or landscape values, Orientation keeps
        /// its default 0, which is PORTRAIT.
        /// </summary>
        public RequestAd(int limit, int showType)
        {
            if(UnityEngine.Screen.orientation == ScreenOrientation.Portrait || UnityEngine.Screen.orientation == ScreenOrientation.PortraitUpsideDown)
            {
                Orientation = (int)Enums.Orientation.PORTRAIT;
            }

            if (UnityEngine.Screen.orientation == ScreenOrientation.Landscape || UnityEngine.Screen.orientation == ScreenOrientation.LandscapeLeft || UnityEngine.Screen.orientation == ScreenOrientation.LandscapeRight)
            {
                Orientation = (int)Enums.Orientation.LANDSCAPE;
            }
            OS = (int)Enums.OS.ANDROID;
            // A limit of 0 or -3 becomes 1, while 5 stays 5.
            if(limit > 1)
            {
                Limit = limit;
            }
            else
            {
                Limit = 1;
            }
            ShowType = showType;
        }

        [JsonProperty("1")]
        public int Orientation { get; set; }

        [JsonProperty("2")]
        public int OS { get; set; }

        [JsonProperty("3")]
        public int ShowType { get; set; }

        [JsonProperty("4")]
        public int Limit { get; set; }
    }
}
