using UnityEngine;

namespace com.miralio.sdkminigame
{
    /// <summary>
    /// One leaderboard row; id is expected to match the SDK user id.
    /// </summary>
    public class UserLeaderBoard
    {
        /// <summary>
        /// Diem cua nguoi choi trong game
        /// </summary>
        public int score;

        /// <summary>
        /// Id user - trùng với id trong hệ thống SDK
        /// Id 24 số số
        /// </summary>
        public string id;

        /// <summary>
        /// avatar nguoi choi
        /// </summary>
        public Sprite avatar;

        /// <summary>
        /// Tên hiển thị của user trong bản xếp hạng (có thể là Fullname)
        /// </summary>
        public string userName;

        public UserLeaderBoard(string _id, string _name, int _score, Sprite _avatar)
        {
            score = _score;
            id = _id;
            avatar = _avatar;
            userName = _name;
        }

        /// <summary>
        /// Score is left at the int default of 0, so this entry ranks as zero until a score is set.
        /// </summary>
        public UserLeaderBoard(string _id, string _name, Sprite _avatar)
        {
            id = _id;
            avatar = _avatar;
            userName = _name;
        }

        /// <summary>
        /// Avatar stays null here; any code drawing the entry must handle a missing sprite.
        /// </summary>
        public UserLeaderBoard(string _id, string _name, int _score)
        {
            score = _score;
            id = _id;
            userName = _name;
        }
    }

}
