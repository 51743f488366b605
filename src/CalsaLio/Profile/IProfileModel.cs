/*
 * The player's profile; it holds nothing the game uses yet.
 */
namespace CalsaLio.Profile
{
    public interface IProfileModel
    { }
}
