/*
 * The three stages of native start-up that Module1.__scrt_current_native_startup_state holds.
 */
namespace ModuleLoading
{
	internal enum __scrt_native_startup_state
	{
		__scrt_uninitialized,
		__scrt_initializing,
		__scrt_initialized
	}
}
