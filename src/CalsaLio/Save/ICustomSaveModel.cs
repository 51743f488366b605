/*
 * Saves one object of each type for the game, e.g. its own lifetime records.
 */
namespace CalsaLio.Save
{
    public interface ICustomSaveModel
    {
        T GetCustom<T>() where T : new();
        void SetCustom<T>(T save);
    }
}
