/*
 * Button of one customization item, with the item's ID and its price in soft currency.
 */
using CalsaLio.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemButton : HButton
    {
        [SerializeField] private CustomizationID id;
        [SerializeField] private int price;

        public CustomizationID ID => id;
        public int Price => price;
    }
}
