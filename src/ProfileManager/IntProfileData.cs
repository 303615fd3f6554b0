/*
 * Keeps the current value in data, so reading it through the implicit int conversion never touches
 * PlayerPrefs. The base constructor fills data by load or initData, and afterwards only setValue
 * changes it, writing the new value straight through.
 */
using UnityEngine;

/// <summary>
/// Stores an int in PlayerPrefs as an encrypted decimal string under encryptedTag.
/// </summary>
public class IntProfileData : BaseProfileDataType<int>
{
    protected int data;

    public IntProfileData(string tag, int defaultValue) : base(tag, defaultValue)
    {

    }

    public override void setValue(int value)
    {
        // An unchanged value skips the encryption and the write.
        if (data != value)
        {
            save(value);
        }
    }

    protected override void load(int defaultValue)
    {
        data = getFromPlayerPrefs(defaultValue);
    }

    protected override void save(int value)
    {
        data = value;
        saveToPlayerPrefs(value);
    }

    protected override void initData(int defaultValue)
    {
        data = defaultValue;
        base.initData(defaultValue);
    }

    protected override int getFromPlayerPrefs(int defaultValue)
    {
        int value;
        if (int.TryParse(DataEncryption.Decrypt(PlayerPrefs.GetString(encryptedTag)), out value))
        {
            return value;
        }
        // A stored string that does not decrypt to an int falls back to the default, which is not
        // written back.
        return defaultValue;
    }

    protected override void saveToPlayerPrefs(int value)
    {
        PlayerPrefs.SetString(encryptedTag, DataEncryption.Encrypt(value.ToString()));
    }

    public static implicit operator int(IntProfileData intProfileData)
    {
        return intProfileData.data;
    }
}
