/*
 * A click on an unlocked item activates it. A locked item is unlocked for its price when the balance
 * covers it; otherwise the failure is announced.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemMediator : HButtonMediator<CustomizationItemButton>
    {
        [Inject]
        private IEconomyModel economy;

        [Inject]
        private OnCustomizationUnlockFailedSignal onCustomizationUnlockFailedSignal;

        protected override void OnClick()
        {
            CustomizationID id = View.ID;

            if (economy.IsUnlocked(id))
            {
                economy.Activate(id);
            }
            else if (economy.SoftCurrency >= View.Price)
            {
                economy.SoftCurrency -= View.Price;
                economy.Unlock(id);
            }
            else
            {
                onCustomizationUnlockFailedSignal.Dispatch(id);
            }
        }
    }
}
