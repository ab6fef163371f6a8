/*
 * Declares one abstract connectivity check that each concrete subclass must implement.
 */
namespace PreparingForBirth.Shared.Services
{
    public abstract class ReporterHost
    {
        public abstract bool HasInternetConnectivity();
    }
}
