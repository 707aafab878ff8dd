namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Base class for an object holding the results of a call to
	/// { @link PendingResult#await()} or to deliver the result to a
	/// { @link ResultCallback}. If your API returns a more specific result to
	/// the client,
	/// extend this interface. Otherwise, use { @link com.google.android.gms.common.api.Status}.
	/// </summary>
	public interface Result
	{
		/// <summary>
		/// Returns the Status from performing the action.
		/// </summary>
		/// <returns> The Status object. </returns>
		Status getStatus();
	}
}
