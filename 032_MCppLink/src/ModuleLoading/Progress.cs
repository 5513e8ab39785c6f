namespace ModuleLoading
{
	/// <summary>
	/// Stage of one module start-up or shut-down step.
	/// </summary>
	internal enum Progress
	{
		NotStarted,
		Started,
		Finished
	}
}
