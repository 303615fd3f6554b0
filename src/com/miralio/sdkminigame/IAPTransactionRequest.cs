using System;
using UnityEngine;

namespace com.miralio.sdkminigame
{
    /// <summary>
    /// Purchase record sent to the server; StoreName must be spelled exactly because it selects the
    /// app service.
    /// </summary>
    public class IAPTransactionRequest
    {
        /// <summary>
        /// Every property starts null, and the nullable price, value and quantity stay null unless
        /// set, so unset numbers are distinguishable from zero.
        /// </summary>
        public IAPTransactionRequest()
        {

        }

        /// <summary>
        /// Mã giao dịch của CHPlay/ AppStore trả về
        /// </summary>
        public string StoreTransactionId { get; set; }

        /// <summary>
        /// Tên cửa hàng nơi giao dịch được thực hiện GooglePlay/ Appstore/ ...
        /// Cần viết đúng chính tả vì nó dùng cho tên appservice
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// Mã sản phẩm trên cửa hàng CHPlay/Appstore
        /// Được config trong file config IAP product store
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Tên sản phẩm
        /// Được config trong store
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Giá sản phẩm tính theo USD
        /// </summary>
        public double? ProductPrice { get; set; }

        /// <summary>
        /// Thời gian thực hiện giao dịch yyyyMMddHHmmss
        /// Sử dụng phương thức: DateTime.Now.ToString(format: "yyyyMMddHHmmss", provider: CultureInfo.InvariantCulture)
        /// </summary>
        public string PurchaseTime { get; set; }

        /// <summary>
        /// Giá trị thực của sản phẩm
        /// Được config trong store
        /// </summary>
        public int? ProductValue { get; set; }

        // <summary>
        // hay package name. Mã code ứng dụng được config trên SDKConnection Admin
        // Ứng dụng SDK cần biết mã appid này
        // Nếu ứng dụng nào chưa nên liên hệ hotline để được cấp
        // </summary>
        public string ApplicationID { get; set; }

        /// <summary>
        /// Số lượng
        /// Nếu = 0 thì mặc định động = 1
        /// </summary>
        public int? Quantity { get; set; }
    }
}
