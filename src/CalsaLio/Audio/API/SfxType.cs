/*
 * The sound effects that SfxClipsConfig maps to clips.
 */
namespace CalsaLio.Audio.API
{
    public enum SfxType
    {
        OpenWindow,
        CloseWindow,
        ButtonClick,
    }
}
