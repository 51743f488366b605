/*
 * Names a customization item within its category, e.g. the skin "classic" of the category "skins".
 * A struct, so two IDs with the same category and item are equal.
 */
using System;

namespace CalsaLio.API
{
    [Serializable]
    public struct CustomizationID
    {
        public string categoryID;
        public string itemID;

        public override string ToString() => categoryID + "/" + itemID;
    }
}
