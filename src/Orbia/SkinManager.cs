/*
 * Shows one child object at a time as the skin, matching the child's name to a skin id. Start
 * remembers the first active child, subscribes to customization changes and applies the current
 * skin. Later changes in the skins category switch the visible child.
 */
using System;
using CalsaLio.API;
using UnityEngine;

namespace Orbia
{
    public class SkinManager : MonoBehaviour
    {
        private GameObject activeChild;

        private void Start()
        {
            foreach (Transform child in transform)
            {
                var childGameObject = child.gameObject;

                if (childGameObject.activeSelf)
                {
                    activeChild = childGameObject;
                    break;
                }
            }

            // Without a GameController, the skin that was active at start stays.
            if (GameController.Ref)
            {
                GameController.Ref.CustomizationItemActivated += OnCustomizationItemChanged;
                SetSkin(GameController.Ref.GetCurrentSkin());
            }
        }

        private void OnDestroy()
        {
            if (GameController.Ref)
            {
                GameController.Ref.CustomizationItemActivated -= OnCustomizationItemChanged;
            }
        }

        private void OnCustomizationItemChanged(CustomizationID id)
        {
            if (id.categoryID.Equals(GameController.SKINS_CATEGORY))
            {
                SetSkin(id.itemID);
            }
        }

        private void SetSkin(string id)
        {
            // Find looks up a child by name; an id with no matching child leaves the current skin
            // as it is.
            var child = transform.Find(id);

            if (child == null)
            {
                return;
            }

            activeChild.SetActive(false);

            activeChild = child.gameObject;
            activeChild.SetActive(true);
        }
    }
}
