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
