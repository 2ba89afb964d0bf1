namespace OnBoardingServiceAccess.Utils
{
    /// <summary>
	/// Enum that describes the list of services that are supported currently.
	/// </summary>
	public enum SyncService
	{
		/// <summary>
		/// Values are implicit from zero, so reordering changes each member's number.
		/// </summary>
		FindAccounts,
		CreateOrder,
		UpdateOrder,
		FindOrderById,
		FindAccountById,
        GetAutoLogin,
        RecoverAutoLogin
	};
}
