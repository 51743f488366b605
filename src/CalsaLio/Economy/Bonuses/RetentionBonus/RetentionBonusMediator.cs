/*
 * Keeps the retention bonus button's reward icon and countdown up to date; a click collects the bonus.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusMediator : HButtonMediator<RetentionBonusButton>
    {
        [Inject]
        private IRetentionBonusModel retentionBonus;

        [Inject]
        private IEconomyModel economy;

        [Inject]
        private RetentionBonusTimerUpdateSignal timerUpdateSignal;

        [Inject]
        private RetentionBonusChangedSignal changedSignal;

        public override void OnRegister()
        {
            base.OnRegister();
            // The countdown follows the model's Refresh calls, which come once a second from its
            // timer and after each collection.
            timerUpdateSignal.AddListener(View.SetTimeLeft);
            // ShowBonus isn't called on register, so the icon is set only when the changed signal
            // next fires, as at model Init or after a collection.
            changedSignal.AddListener(ShowBonus);
        }

        public override void OnRemove()
        {
            timerUpdateSignal.RemoveListener(View.SetTimeLeft);
            changedSignal.RemoveListener(ShowBonus);
            base.OnRemove();
        }

        /// <summary>
        /// Collect returns at once while any time is left, so clicks during the wait change
        /// nothing.
        /// </summary>
        protected override void OnClick() => retentionBonus.Collect();

        /// <summary>
        /// Current indexes the rewards by claim count modulo their number, and GetIcon gives the
        /// item icon only while that item is locked, so the currency icon shows once it is
        /// unlocked.
        /// </summary>
        private void ShowBonus() => View.SetIcon(retentionBonus.Current.GetIcon(economy));
    }
}
