/*
 * Animation that does nothing and reports zero duration for both show and hide.
 */
namespace CalsaLio.Windows {
	public class EmptyWindowAnimation : IWindowAnimation{
		public float Show(){
			return 0;
		}

		public float Hide(){
			return 0;
		}

	}
}
