/*
 * Answers whether a customization item is part of a bonus. Only the retention bonus model is
 * consulted.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses
{
    [UsedImplicitly]
    public class BonusesModel : IBonusesModel
    {
        [Inject]
        private IRetentionBonusModel retentionBonusModel;

        public bool IsItemInBonuses(CustomizationID id) => retentionBonusModel.IsItemInBonus(id);
    }
}
