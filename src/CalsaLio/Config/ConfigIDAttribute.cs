/*
 * Marker attribute with no members, for tagging serialized config fields.
 */
using UnityEngine;

namespace CalsaLio.Config
{
    public class ConfigIDAttribute : PropertyAttribute
    { }
}
