/*
 * Signal carrying the customization item unlocked.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationUnlockedSignal : HSignal<CustomizationID>
    { }
}
