namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// R is constrained to Result so every callback can read getStatus().
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		/// <summary>
		/// Called when the Result is ready.
		/// </summary>
		/// <param name="result"> the result from performing an API action </param>
		void onResult(R result);
	}
}
