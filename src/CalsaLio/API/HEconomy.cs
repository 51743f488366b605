/*
 * Lets outside code read and change the soft-currency balance and read the active customization
 * item per category, all through the economy model taken from the instance provider. It also
 * passes customization activations on to outside subscribers. The constructor subscribes to the
 * activation signal, and disposing unsubscribes, so a disposed instance stops raising
 * OnCustomizationItemActivated.
 */
using System;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.API
{
    public class HEconomy : IDisposable
    {
        private readonly IEconomyModel economyModel;
        private readonly OnCustomizationActivatedSignal onCustomizationActivatedSignal;

        public HEconomy(strange.framework.api.IInstanceProvider instanceProvider)
        {
            economyModel = instanceProvider.GetInstance<IEconomyModel>();
            onCustomizationActivatedSignal = instanceProvider.GetInstance<OnCustomizationActivatedSignal>();
            
            onCustomizationActivatedSignal.AddListener(ActivateCustomizationItem);
        }

        /// <summary>
        /// Explicit implementation, so a caller has to cast to IDisposable to detach this object
        /// from the activation signal.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HEconomy] Dispose");

            if (onCustomizationActivatedSignal != null)
            {
                onCustomizationActivatedSignal.RemoveListener(ActivateCustomizationItem);
            }
        }

        [PublicAPI]
        public event UnityEngine.Events.UnityAction<CustomizationID> OnCustomizationItemActivated;
        
        [PublicAPI]
        public void AddSoftCurrency(int amount)
        {
            economyModel.SoftCurrency += amount;
        }

        [PublicAPI]
        public bool TryRemoveSoftCurrency(int amount)
        {
            if (economyModel.SoftCurrency >= amount)
            {
                economyModel.SoftCurrency -= amount;

                return true;
            }

            return false;
        }

        [PublicAPI]
        public int GetSoftCurrency() => economyModel.SoftCurrency;

        [PublicAPI]
        public string GetActiveCustomizationItemID(string category) => economyModel.GetActiveCustomizationItemID(category);

        /// <summary>
        /// Signal handler. Any exception raised while dispatching, including one thrown by a
        /// subscriber, is logged here and does not reach the signal that called it.
        /// </summary>
        private void ActivateCustomizationItem(CustomizationID customizationID)
        {
            try
            {
                OnCustomizationItemActivated.Dispatch(customizationID);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
