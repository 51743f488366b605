namespace CalsaLio.Audio.API
{
    public enum SfxType
    {
        OpenWindow,
        CloseWindow,
        ButtonClick,
    }
}
