/*
 * Callback contract that receives one Result-constrained value through onResult.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface ResultCallback<R> where R : Result
	{
		void onResult (R result);
	}
}
