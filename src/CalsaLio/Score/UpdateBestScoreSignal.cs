/*
 * Payload-free signal that makes the current score the best one when it is higher.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class UpdateBestScoreSignal : HSignal
    { }
}
