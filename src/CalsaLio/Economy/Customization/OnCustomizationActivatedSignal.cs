/*
 * Signal carrying the customization item activated.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationActivatedSignal : HSignal<CustomizationID>
    { }
}
