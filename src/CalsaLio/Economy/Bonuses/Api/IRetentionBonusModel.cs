/*
 * The retention bonus: the reward on offer, the claims so far, and its collection once the wait is over.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IRetentionBonusModel
    {
        IBonusData Current { get; }
        int ClaimedCount { get; set; }

        void Init();
        void StopTimer();
        void Refresh(bool bonusChanged);
        bool IsItemInBonus(CustomizationID id);
        void Collect();
    }
}
