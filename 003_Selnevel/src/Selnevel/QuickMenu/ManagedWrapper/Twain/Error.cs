namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	#region Error
	/// <summary>
	/// Result of the TWAIN controller's operations.
	/// </summary>
	public enum Error : int
	{
		Success = 0,
		/// <summary>The source list has no further entry.</summary>
		NotFound,
		/// <summary>The data source manager could not be loaded.</summary>
		TwainLoad,
		/// <summary>The data source manager could not be opened.</summary>
		TwainOpenManager,
		/// <summary>The data source manager failed to return a source.</summary>
		TwainGetSource,
	}
	#endregion
}
