/*
 * Scene component that starts up CoreContext through HContextView.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core
{
    public class CoreContextView : HContextView<CoreContext>
    {}
}
