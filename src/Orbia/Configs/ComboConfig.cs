/*
 * Holds combo tuning values as a ScriptableObject asset: a threshold, a decay duration and amount,
 * and a maximum combo. The Range attributes bound them in the inspector, and CommonConfig.Ref
 * loads the asset by type name.
 */
namespace Orbia.Configs
{
    using CalsaLio.Config;
    using UnityEngine;

    [CreateAssetMenu]
    public class ComboConfig : CommonConfig<ComboConfig>
    {
        [SerializeField] [Range(0, 10)] private float _comboTreshold = 1f;
        [SerializeField] [Range(0.1f, 5)] private float _comboDecayDuration = 1f;
        [SerializeField] [Range(1, 100)] private int _maxCombo = 5;
        [SerializeField] [Range(1, 100)] private int _comboDecayAmount = 1;

        public float ComboTreshold => _comboTreshold;

        public float ComboDecayDuration => _comboDecayDuration;

        public int MaxCombo => _maxCombo;
        public int ComboDecayAmount => _comboDecayAmount;
    }
}
