/*
 * Deletes every saved PlayerPrefs value.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Settings.ClearData
{
    public class ClearPrefsCommand : HCommand
    {
        public override void Execute() => PlayerPrefs.DeleteAll();
    }
}
