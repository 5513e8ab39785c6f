/*
 * Delegate taking one flag, named for enabling or disabling buttons.
 */
namespace BeaverLists.Starting
{
	public delegate void ActiveDeaktivateButtons(bool enable);
}
