/*
 * Signal carrying the customization item that could not be unlocked, for want of soft currency.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationUnlockFailedSignal : HSignal<CustomizationID>
    { }
}
