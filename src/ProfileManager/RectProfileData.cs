/*
 * Keeps a Rect profile value cached in memory and mirrors it to PlayerPrefs under the base class's
 * encryptedTag. A write formats the four fields as invariant-culture text "x,y,width,height" and
 * passes it through DataEncryption.Encrypt. A read decrypts that text and splits it back on the
 * commas, and a failed parse falls back to the given default.
 */
using UnityEngine;
using System;
using System.Globalization;
namespace ProfileManager
{
    public class RectProfileData : BaseProfileDataType<Rect>
    {

        protected Rect data;
        public Rect Data { get { return data; } }

        public RectProfileData(string tag, Rect defaultValue) : base(tag, defaultValue)
        {

        }

        /// <summary>
        /// Rect's != compares all four fields, so setting an unchanged value causes no PlayerPrefs
        /// write.
        /// </summary>
        public override void setValue(Rect value)
        {
            if (data != value)
            {
                save(value);
            }
        }

        public override string ToString()
        {
            return data.ToString();
        }

        protected override void load(Rect defaultValue)
        {
            data = getFromPlayerPrefs(defaultValue);
        }

        protected override void save(Rect value)
        {
            // The cache is updated before persisting, so Data already holds the new value when the
            // write happens.
            data = value;
            saveToPlayerPrefs(value);
        }

        protected override void initData(Rect defaultValue)
        {
            data = defaultValue;
            base.initData(defaultValue);
        }

        protected override Rect getFromPlayerPrefs(Rect defaultValue)
        {
            Rect returnValue;
            string returnString = DataEncryption.Decrypt(PlayerPrefs.GetString(encryptedTag));
            try
            {
                // Each field runs from just after the previous comma up to the next one. For
                // "1.5,2,10,20", x is "1.5" (end 3), y is "2" (start 3, end 5), width is "10"
                // (start 5, end 8), and height is "20" up to the string's end. A missing comma
                // makes IndexOf return -1, so Substring throws and the catch returns defaultValue.
                int start = 0;
                int end = returnString.IndexOf(',');
                float x = float.Parse(returnString.Substring(start, end - start), CultureInfo.InvariantCulture);

                start = end;
                end = returnString.IndexOf(',', start + 1);
                float y = float.Parse(returnString.Substring(start + 1, end - start - 1), CultureInfo.InvariantCulture);

                start = end;
                end = returnString.IndexOf(',', start + 1);
                float width = float.Parse(returnString.Substring(start + 1, end - start - 1), CultureInfo.InvariantCulture);

                start = end;
                end = returnString.Length;
                float height = float.Parse(returnString.Substring(start + 1, end - start - 1), CultureInfo.InvariantCulture);

                returnValue = new Rect(x, y, width, height);
            }
            catch
            {
                return defaultValue;
            }
            return returnValue;
        }

        protected override void saveToPlayerPrefs(Rect value)
        {
            PlayerPrefs.SetString(encryptedTag, DataEncryption.Encrypt(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", value.x, value.y, value.width, value.height)));
        }

        /// <summary>
        /// Lets the object stand in wherever a Rect is expected, returning the cached value without
        /// reading PlayerPrefs.
        /// </summary>
        public static implicit operator Rect(RectProfileData rectProfileData)
        {
            return rectProfileData.Data;
        }
    }
}
