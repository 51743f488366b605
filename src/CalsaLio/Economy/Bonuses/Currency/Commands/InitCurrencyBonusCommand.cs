/*
 * Runs ICurrencyBonusModel.Init during the post-binding init sequence.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class InitCurrencyBonusCommand : HCommand
	{
		[Inject]
		private ICurrencyBonusModel currencyBonus;

		public override void Execute() => currencyBonus.Init();
	}
}
