/*
 * Refreshes the currency bonus status; this runs each time a game ends.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	public class RefreshCurrencyBonusStatusCommand : HCommand
	{
		[Inject]
		private ICurrencyBonusModel currencyBonus;
		
		public override void Execute() => currencyBonus.RefreshStatus();
	}
}
