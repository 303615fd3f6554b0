/*
 * Holds a player's profile as settable properties, and the constructor starts every string field
 * as empty and the byte OS code as zero, so a new instance holds no null strings.
 */
using System;

namespace com.miralio.sdkminigame
{
    public class MemberInfor
    {
        public string Email
        {
            get;set;
        }
        public string Name
        {
            get;set;
        }
        public string Gender
        {
            get; set;
        }
        /// <summary>
        /// A byte, so only 0 to 255 fit.
        /// </summary>
        public byte UserOS
        {
            get;set;
        }
        public string AgeRange
        {
            get;set;
        }
        public string TimeZone
        {
            get;set;
        }
        public string DeviceId
        {
            get;set;
        }
        public string Provide
        {
            get;set;
        }
        public string ProvideId
        {
            get;set;
        }
        /// <summary>
        /// Empty strings let callers read members such as Length on any unset field without a null
        /// check.
        /// </summary>
        public MemberInfor()
        {
            Email = string.Empty;
            Name = string.Empty;
            Gender = string.Empty;
            UserOS = 0;
            AgeRange = string.Empty;
            TimeZone = string.Empty;
            DeviceId = string.Empty;
            Provide = string.Empty;
            ProvideId = string.Empty;
        }
    }
}
