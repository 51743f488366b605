/*
 * The player's soft currency and customization items: which are unlocked, and which one is active in
 * each category.
 */
using CalsaLio.API;

namespace CalsaLio.Economy
{
    public interface IEconomyModel
    {
        int SoftCurrency { get; set; }

        void Init();
        string GetActiveCustomizationItemID(string category);
        bool IsUnlocked(CustomizationID id);
        void Unlock(CustomizationID id);
        void Activate(CustomizationID id);
    }
}
