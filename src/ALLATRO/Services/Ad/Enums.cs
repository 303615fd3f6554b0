/*
 * Nested enums sent as plain ints in ad requests; Orientation starts at 0, while OS and
 * AdLogStatus start at 1.
 */
namespace ALLATRO.Services.Ad
{
    public class Enums
    {
        public enum Orientation
        {
            PORTRAIT,
            LANDSCAPE
        }

        public enum OS
        {
            ANDROID = 1,
            IOS
        }

        public enum AdLogStatus
        {
            VIEW_ONLY = 1,
            CLICK
        }
    }
}
