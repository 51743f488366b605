/*
 * Command that calls Init on the injected window model.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows.Commands{
	public class InitWindowModelCommand : HCommand{
		[Inject] IWindowModel window;

		public override void Execute(){
			window.Init();
		}
	}
}
