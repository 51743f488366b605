/*
 * Contract for a loading overlay that can be shown, with optional full fade and hide duration, and
 * hidden.
 */
namespace CalsaLio.AsyncLoader
{
	public interface IAsyncLoaderModel
	{
		void TryShow(bool fullFade, float customHideDuration);
		void TryShow(bool fullFade = false);
		void TryShow(float customHideDuration);
		void TryHide();
	}
}
