/*
 * Provider-side contract that exposes an identifier and takes user consent.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services
{
    public interface IAdsProviderService
    {
        string ProviderID { get;}

        void SetConsent(bool consent);
    }
}
