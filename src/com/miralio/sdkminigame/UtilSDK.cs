/*
 * Static helpers that reduce Unity's Application.platform and Screen.orientation to the SDK's
 * smaller OS_TYPE and ORIENTATION enums. Neither method uses instance state, so both can be called
 * without the component being placed in a scene.
 */
using UnityEngine;

namespace com.miralio.sdkminigame
{
    public class UtilSDK : MonoBehaviour
    {
        ///<summary>
        /// Check OS
        ///</summary>
        public enum OS_TYPE : byte
        {
            OTHER,
            ANDROID,
            IOS,
            WINDOWS_PHONE
        }

        ///<summary>
        /// Check Orientation
        ///</summary>
        public enum ORIENTATION : byte
        {
            OTHER,
            PORTRAIT,
            LANDSCAPE
        }

        /// <summary>
        /// Each Metro player variant and WP8 map to WINDOWS_PHONE; every other platform, including
        /// the Unity editor and desktop players, returns OTHER, so editor runs never take Android
        /// or iOS paths.
        /// </summary>
        public static OS_TYPE CheckOS()
        {
            OS_TYPE checkOS = OS_TYPE.OTHER;
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    checkOS = OS_TYPE.ANDROID;
                    break;
                case RuntimePlatform.IPhonePlayer:
                    checkOS = OS_TYPE.IOS;
                    break;
                case RuntimePlatform.MetroPlayerARM:
                    checkOS = OS_TYPE.WINDOWS_PHONE;
                    break;
                case RuntimePlatform.MetroPlayerX64:
                    checkOS = OS_TYPE.WINDOWS_PHONE;
                    break;
                case RuntimePlatform.MetroPlayerX86:
                    checkOS = OS_TYPE.WINDOWS_PHONE;
                    break;
                case RuntimePlatform.WP8Player:
                    checkOS = OS_TYPE.WINDOWS_PHONE;
                    break;
                default:
                    checkOS = OS_TYPE.OTHER;
                    break;
            }

            return checkOS;
        }

        /// <summary>
        /// Check orientation
        /// </summary>
        public static ORIENTATION CheckOrientation()
        {
            // Both portrait variants collapse to PORTRAIT and both landscape variants to
            // LANDSCAPE; any other value, such as AutoRotation, returns OTHER rather than guessing
            // a direction.
            ORIENTATION checkOrientation = ORIENTATION.OTHER;

            switch (Screen.orientation)
            {
                case ScreenOrientation.Portrait:
                    checkOrientation = ORIENTATION.PORTRAIT;
                    break;
                case ScreenOrientation.PortraitUpsideDown:
                    checkOrientation = ORIENTATION.PORTRAIT;
                    break;
                case ScreenOrientation.LandscapeRight:
                    checkOrientation = ORIENTATION.LANDSCAPE;
                    break;
                case ScreenOrientation.LandscapeLeft:
                    checkOrientation = ORIENTATION.LANDSCAPE;
                    break;
                default:
                    checkOrientation = ORIENTATION.OTHER;
                    break;
            }

            return checkOrientation;
        }
    }
}
