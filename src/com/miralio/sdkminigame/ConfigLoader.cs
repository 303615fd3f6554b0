using UnityEngine;

namespace com.miralio.sdkminigame
{
    /// <summary>
    /// Holds the message keys, server URLs and API key; the URL and key fields are hidden in the
    /// Inspector but still serialized, and all default to empty.
    /// </summary>
    public class ConfigLoader : MonoBehaviour {

        // Mật khẩu encodẻ message
        public string password = string.Empty;

        // Salt key dùng cho việc tạo iv encrypt/ decrypt message
        public string saltKey = string.Empty;

        // Url server nhận mã token cho IAP
        [HideInInspector]
        public string urlIAPDoneLog = string.Empty;

        // Url server xử lý sự kiện về click push
        [HideInInspector]
        public string urlClickPushLog = string.Empty;

        // Url server xử lý sự kiện về click ads
        [HideInInspector]
        public string urlRequestLogClickAds = string.Empty;

        // Url server dịch vụ get điều kiện ads từ server
        [HideInInspector]
        public string urlGetAdsFromServer = string.Empty;

        // Url server nhận thông tin người chơi
        [HideInInspector]
        public string urlSendMemberInfor = string.Empty;

        // Mã api kiểm tra thông tin khi gọi đến server
        [HideInInspector]
        public string apiKey = string.Empty;

        /// <summary>
        /// Awake is empty, so every value comes only from the serialized fields or from code that
        /// sets them later.
        /// </summary>
        void Awake()
        { }
    }
}
