/*
 * Binds the customization window views to their mediators. Item buttons get an item mediator plus
 * a click sound mediator. SoftCurrencyIcon gets the same mediator here as in
 * BindCurrencyViewsCommand.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Economy
{
    public class BindCustomizationWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CustomizationItemButton>()
                .ToMediator<CustomizationItemMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
            mediationBinder.BindView<RetentionBonusButton>().ToMediator<RetentionBonusMediator>();
        }
    }
}
