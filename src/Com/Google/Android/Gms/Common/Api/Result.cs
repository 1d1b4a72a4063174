/*
 * Declares a result contract whose only member returns a Status.
 */
namespace Com.Google.Android.Gms.Common.Api {
    public interface Result
    {
        Status getStatus();
    }
}
