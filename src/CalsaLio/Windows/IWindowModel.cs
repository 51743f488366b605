/*
 * Contract for windows under one parent transform: showing one, optionally after a delay, getting
 * or hiding the top one, and hiding a given window, one of a type, or with no argument.
 */
using UnityEngine;

namespace CalsaLio.Windows{
    public interface IWindowModel{
        Transform WindowsParent { get; }

        void Init();
        Window GetTop();
        void Show(Window window, float delay = 0f);
        void HideTopWindow();
        void Hide(Window window, bool destroy = true);
        void Hide<T>() where T : Window;
        void Hide();
    }
}
