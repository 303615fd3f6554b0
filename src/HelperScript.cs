/// <summary>
/// Static get/set pairs read and write values on ProfileManager.settingProfile: money, high score,
/// character type, combo and sale prices, and per-index character unlock values. Each getter casts
/// the stored field to int, and each setter passes the new int to that field's setValue, so callers
/// never touch the profile object directly.
/// </summary>
public class HelperScript
{
    /// <summary>
    /// The explicit (int) cast is how every getter turns the profile field into a plain int.
    /// </summary>
    public static int getMoneyGame()
    {
        return (int)ProfileManager.settingProfile.totalMoneyGame;
    }

    public static void setMoneyGame(int money)
    {
        ProfileManager.settingProfile.totalMoneyGame.setValue(money);
    }

    public static int getHighScore()
    {
        return (int)ProfileManager.settingProfile.highScore;
    }

    public static void SetHighScore(int bestScore)
    {
        ProfileManager.settingProfile.highScore.setValue(bestScore);
    }

    public static int GetTypeCharacter()
    {
        return (int)ProfileManager.settingProfile.typeCharacter;
    }

    public static void SetTypeCharacter(int type)
    {
        ProfileManager.settingProfile.typeCharacter.setValue(type);
    }

    public static int GetPriceCombo1Skin()
    {
        return (int)ProfileManager.settingProfile.PriceCombo1Skin;
    }

    public static void SetCombo1Skin(int value)
    {
        ProfileManager.settingProfile.PriceCombo1Skin.setValue(value);
    }

    public static int GetPriceCombo3Skin()
    {
        return (int)ProfileManager.settingProfile.PriceCombo3Skin;
    }

    public static void SetCombo3Skin(int value)
    {
        ProfileManager.settingProfile.PriceCombo3Skin.setValue(value);
    }

    public static int GetPriceSale()
    {
        return (int)ProfileManager.settingProfile.PriceSale;
    }

    public static void SetPriceSale(int value)
    {
        ProfileManager.settingProfile.PriceSale.setValue(value);
    }
    /// <summary>
    /// The index selects an entry in listCharacter; GetUnlockCharacter and SetUnlockCharacter must
    /// use the same index for the same character.
    /// </summary>
    public static int GetUnlockCharacter(int index)
    {
        return (int)ProfileManager.settingProfile.listCharacter[index];
    }

    public static void SetUnlockCharacter(int index, int value)
    {
        ProfileManager.settingProfile.listCharacter[index].setValue(value);
    }
}
