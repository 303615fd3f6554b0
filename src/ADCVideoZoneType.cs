// ADCVideoZoneType enum
public enum ADCVideoZoneType
{
    /// <summary>
    /// The numeric values may be passed to the ad plugin as integers, so keep them unchanged.
    /// </summary>
    None = 0,

    Interstitial = 1,

    V4VC = 2
}
