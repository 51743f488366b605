/*
 * The currency bonus offered after a game: whether it is available, its amount, and its collection.
 */
namespace CalsaLio.Economy.Bonuses.Currency
{
    public interface ICurrencyBonusModel
    {
        bool IsAvailable { get; }
        bool IsDoubleMode { get; }
        int Amount { get; }

        void Init();
        void RefreshStatus();
        void Collect();
    }
}
