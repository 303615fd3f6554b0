/*
 * Caches a Vector2 profile value and persists it, encrypted, as invariant-culture "x,y" text under
 * encryptedTag. Loading parses that text back and uses defaultValue when parsing fails. setValue
 * writes only when it receives a different vector.
 */
using UnityEngine;
using System;
using System.Globalization;
namespace ProfileManager
{
    public class Vector2ProfileData : BaseProfileDataType<Vector2>
    {

        protected Vector2 data;
        public Vector2 Data { get { return data; } }

        public Vector2ProfileData(string tag, Vector2 defaultValue) : base(tag, defaultValue)
        {

        }

        /// <summary>
        /// Unity's Vector2 != uses approximate equality, so a value that is only marginally
        /// different may skip the save.
        /// </summary>
        public override void setValue(Vector2 value)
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

        protected override void load(Vector2 defaultValue)
        {
            data = getFromPlayerPrefs(defaultValue);
        }

        protected override void save(Vector2 value)
        {
            data = value;
            saveToPlayerPrefs(value);
        }

        protected override void initData(Vector2 defaultValue)
        {
            data = defaultValue;
            base.initData(defaultValue);
        }

        protected override Vector2 getFromPlayerPrefs(Vector2 defaultValue)
        {


            Vector2 returnValue;
            string returnString = DataEncryption.Decrypt(PlayerPrefs.GetString(encryptedTag));
            try
            {
                // x is the text before the first comma and y is everything after it, so "3,-0.5"
                // gives 3 and -0.5. With no comma, end is -1, so Substring throws and defaultValue
                // is returned.
                int start = 0;
                int end = returnString.IndexOf(',');
                float x = float.Parse(returnString.Substring(start, end - start), CultureInfo.InvariantCulture);

                start = end;
                end = returnString.Length;
                float y = float.Parse(returnString.Substring(start + 1, end - start - 1), CultureInfo.InvariantCulture);

                returnValue = new Vector2(x, y);
            }
            catch
            {
                return defaultValue;
            }
            return returnValue;
        }

        protected override void saveToPlayerPrefs(Vector2 value)
        {
            // InvariantCulture keeps '.' as the decimal separator, so no number gains an extra
            // comma that would break the split on load.
            PlayerPrefs.SetString(encryptedTag, DataEncryption.Encrypt(string.Format(CultureInfo.InvariantCulture, "{0},{1}", value.x, value.y)));
        }

        public static implicit operator Vector2(Vector2ProfileData vector2ProfileData)
        {
            return vector2ProfileData.Data;
        }
    }
}
