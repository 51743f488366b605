/*
 * Config asset for the retention bonus: the wait between two collections, and the rewards that are
 * offered in turn, one per claim.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    [CreateAssetMenu(fileName = "RetentionBonusConfig", menuName = "CalsaLio/Economy/RetentionBonusConfig")]
    public class RetentionBonusConfig : AbstractConfig
    {
        [Header("Timer settings")]
        public float waitHours = 4f;

        [Header("Rewards")]
        public List<RetentionBonusData> bonuses;
    }
}
