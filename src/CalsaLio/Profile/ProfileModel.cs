/*
 * Empty profile model, bound so that the profile feature can grow without new bindings.
 */
using JetBrains.Annotations;

namespace CalsaLio.Profile
{
    [UsedImplicitly]
    public class ProfileModel : IProfileModel
    { }
}
