/*
 * Command that looks up the registered WindowContext and starts it.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Context;

namespace CalsaLio.Windows.Commands{
	public class StartWindowContextCommand : HCommand{
		public override void Execute(){
			HContext.GetContext<WindowContext>().Start();
		}
	}
}
