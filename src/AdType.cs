/// <summary>
/// Two ad kinds, video and interstitial, with fixed numeric values.
/// </summary>
public enum AdType
{
    Video        = 0,
    Interstitial = 1,
}
