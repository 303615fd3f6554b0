/// <summary>
/// The saved profile that HelperScript reads and writes. init must run before the first read.
/// </summary>
public static class ProfileManager
{
    public static SettingProfile settingProfile;

    public class SettingProfile
    {
        public IntProfileData totalMoneyGame = new IntProfileData("totalMoneyGame", 0);
        public IntProfileData highScore = new IntProfileData("highScore", 0);
        public IntProfileData typeCharacter = new IntProfileData("typeCharacter", 0);
        public IntProfileData PriceCombo1Skin = new IntProfileData("PriceCombo1Skin", 0);
        public IntProfileData PriceCombo3Skin = new IntProfileData("PriceCombo3Skin", 0);
        public IntProfileData PriceSale = new IntProfileData("PriceSale", 0);
        public IntProfileData[] listCharacter = {
            new IntProfileData("listCharacter0", 0), new IntProfileData("listCharacter1", 0),
            new IntProfileData("listCharacter2", 0), new IntProfileData("listCharacter3", 0)
        };
    }

    /// <summary>
    /// appId and secret are the splash's placeholders; the profile is local, so they are unused.
    /// </summary>
    public static void init(string appId, string secret)
    {
        settingProfile = new SettingProfile();
    }
}
