namespace com.miralio.sdkminigame
{
    /// <summary>
    /// Holds the final access token and secret plus the user id and screen name; all properties are
    /// null until assigned.
    /// </summary>
    public class TwitterAccessTokenResponse
    {
        public TwitterAccessTokenResponse()
        {

        }

        /// <summary>
        /// Twitter Access Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Twitter Access Token Secret
        /// </summary>
        public string TokenSecret { get; set; }

        /// <summary>
        /// Twitter User ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Twitter Screen Name
        /// </summary>
        public string ScreenName { get; set; }
    }
}
