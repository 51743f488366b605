/*
 * Runs an action and logs any exception it throws as a warning instead of passing it on.
 */
using System;
using UnityEngine;

namespace Orbia.Utils
{
    public static class ActionUtils
    {
        public static void Try(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogWarning(e);
            }
        }
    }
}
