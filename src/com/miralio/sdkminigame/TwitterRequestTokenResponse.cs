namespace com.miralio.sdkminigame
{
    /// <summary>
    /// Holds the request token and secret from the first sign-in step, before the access token
    /// exists.
    /// </summary>
    public class TwitterRequestTokenResponse
    {
        public TwitterRequestTokenResponse()
        {

        }

        /// <summary>
        /// Twitter Request Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Twitter Request Token Secret
        /// </summary>
        public string TokenSecret { get; set; }
    }
}
