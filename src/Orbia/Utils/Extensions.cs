/*
 * Picks an element at an index drawn from a shared MinMaxInt range of 0 to Length minus 1; a null
 * array gives default(T).
 */
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

namespace Orbia.Utils
{
    public static class Extensions
    {
        static readonly MinMaxInt randomizer = new MinMaxInt(0, 1);

        public static T GetRandomElement<T>(this T[] container)
        {
            if (container == null)
            {
                return default(T);
            }

            // The shared range's max is overwritten on each call to fit this array.
            randomizer.max = container.Length - 1;
            return container[randomizer.GetRandomValue()];
        }
    }
}
