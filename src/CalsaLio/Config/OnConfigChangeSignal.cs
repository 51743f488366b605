/*
 * Payload-free signal that ConfigService dispatches when configs finish loading.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class OnConfigChangeSignal : HSignal
    { }
}
