/*
 * Scene component for the avatars feature, bound by CoreContext when the scene holds one.
 */
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsFactory : MonoBehaviour
    { }
}
