/*
 * Answers whether a customization item is offered by a bonus.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IBonusesModel
    {
        bool IsItemInBonuses(CustomizationID id);
    }
}
