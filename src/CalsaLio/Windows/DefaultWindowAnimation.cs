/*
 * Slides the window in from above while fading it in, and slides it out downward while fading it
 * out. Both methods return the sequence length so the caller can wait for it.
 */
using DG.Tweening;
using UnityEngine;

namespace CalsaLio.Windows{
    public class DefaultWindowAnimation : IWindowAnimation{
        private float OffscreenPosition{
            get
            {
                // Half the parent height plus half the window height. With a parent of 1080 and a
                // window of 600 this gives 840; with centred anchors and pivots, that puts the
                // window's bottom edge on the parent's top edge.
                return (parentRectTransform.sizeDelta.y + rectTransform.sizeDelta.y) / 2;
            }
        }

        const float DURATION = 0.3f;

        readonly RectTransform rectTransform;
        readonly RectTransform parentRectTransform;
        readonly CanvasGroup canvasGroup;

        public DefaultWindowAnimation(RectTransform rectTransform, CanvasGroup canvasGroup){
            this.rectTransform = rectTransform;
            this.parentRectTransform = rectTransform.parent as RectTransform;
            this.canvasGroup = canvasGroup;
        }

        public float Show(){
            rectTransform.localPosition = new Vector3(0f, OffscreenPosition, 0f);
            canvasGroup.alpha = 0;

            return DOTween.Sequence().Join(rectTransform.DOLocalMoveY(0, DURATION).SetEase(Ease.OutBack, 1f)).Join(canvasGroup.DOFade(1f, DURATION).SetEase(Ease.OutBack, 1f))
                .SetUpdate(true).Duration();
        }

        public float Hide(){
            return DOTween.Sequence().Join(rectTransform.DOLocalMoveY(-OffscreenPosition, DURATION).SetEase(Ease.InBack, 1f))
                .Join(canvasGroup.DOFade(0f, DURATION).SetEase(Ease.InBack, 1f)).SetUpdate(true).Duration();
        }
    }
}
