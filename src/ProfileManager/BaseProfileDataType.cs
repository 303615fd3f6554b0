using UnityEngine;

/// <summary>
/// A typed value kept encrypted in PlayerPrefs under an encrypted tag. A stored value is loaded;
/// otherwise the default is stored through initData.
/// </summary>
public abstract class BaseProfileDataType<T>
{
    protected string encryptedTag;

    public BaseProfileDataType(string tag, T defaultValue)
    {
        encryptedTag = DataEncryption.Encrypt(tag);
        if (PlayerPrefs.HasKey(encryptedTag))
        {
            load(defaultValue);
        }
        else
        {
            initData(defaultValue);
        }
    }

    public abstract void setValue(T value);

    protected abstract void load(T defaultValue);

    protected abstract void save(T value);

    protected abstract T getFromPlayerPrefs(T defaultValue);

    protected abstract void saveToPlayerPrefs(T value);

    protected virtual void initData(T defaultValue)
    {
        saveToPlayerPrefs(defaultValue);
    }
}
