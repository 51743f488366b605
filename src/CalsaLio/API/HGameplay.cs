/*
 * Gives outside game code a single entry point to gameplay services: starting and losing a game,
 * custom save data, scores, audio playback, level changes and the current stage. The constructor
 * resolves every model and signal from the instance provider. It subscribes only to the continue,
 * pause and resume signals, which it turns into the public OnGamePause and OnGameContinue events.
 * Every other member either dispatches a signal or calls a model directly. Starting a new level
 * goes through the interstitial model first, and the level only starts from that model's callback.
 */
using System;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.API;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HGameplay : IDisposable
    {
        private readonly IAudioPlayerModel audioPlayer;
        private readonly ICustomSaveModel customSaveModel;
        private readonly IScoreModel scoreModel;
        private readonly IGameEndModel gameEndModel;
        private readonly ISessionStatistics sessionStatistics;
        private readonly InterstitialsDisplayModel interstitialsDisplayModel;
        private readonly GameStartSignal gameStartSignal;
        private readonly UpdateBestScoreSignal updateBestScoreSignal;
        private readonly GameContinueSignal gameContinueSignal;
        private readonly GamePauseSignal gamePauseSignal;
        private readonly GameResumeSignal gameResumeSignal;
        private readonly NewLevelSignal newLevelSignal;
        private readonly EndLevelSignal endLevelSignal;
        private readonly CurrentLevelChangeSignal currentLevelChangeSignal;

        /// <summary>
        /// The continue, pause and resume signals are the only ones listened to here. The remaining
        /// signals are only dispatched.
        /// </summary>
        public HGameplay(strange.framework.api.IInstanceProvider instanceProvider)
        {
            audioPlayer = instanceProvider.GetInstance<IAudioPlayerModel>();
            customSaveModel = instanceProvider.GetInstance<ICustomSaveModel>();
            scoreModel = instanceProvider.GetInstance<IScoreModel>();
            gameEndModel = instanceProvider.GetInstance<IGameEndModel>();
            sessionStatistics = instanceProvider.GetInstance<ISessionStatistics>();
            interstitialsDisplayModel = instanceProvider.GetInstance<InterstitialsDisplayModel>();
            gameStartSignal = instanceProvider.GetInstance<GameStartSignal>();
            updateBestScoreSignal = instanceProvider.GetInstance<UpdateBestScoreSignal>();
            newLevelSignal = instanceProvider.GetInstance<NewLevelSignal>();
            endLevelSignal = instanceProvider.GetInstance<EndLevelSignal>();
            currentLevelChangeSignal = instanceProvider.GetInstance<CurrentLevelChangeSignal>();

            gameContinueSignal = instanceProvider.GetInstance<GameContinueSignal>();
            gameContinueSignal.AddListener(ContinueGame);
            gamePauseSignal = instanceProvider.GetInstance<GamePauseSignal>();
            gamePauseSignal.AddListener(PauseGame);
            gameResumeSignal = instanceProvider.GetInstance<GameResumeSignal>();
            gameResumeSignal.AddListener(ResumeGame);
        }

        /// <summary>
        /// Raised with true when the pause signal fires and with false when the resume signal
        /// fires.
        /// </summary>
        [PublicAPI]
        public event UnityAction<bool> OnGamePause;

        [PublicAPI]
        public event UnityAction OnGameContinue;

        /// <summary>
        /// Removes only the three listeners added in the constructor, which stops the events from
        /// being raised.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HGameplay] Dispose");

            if (gameContinueSignal != null)
            {
                gameContinueSignal.RemoveListener(ContinueGame);
            }

            if (gamePauseSignal != null)
            {
                gamePauseSignal.RemoveListener(PauseGame);
            }

            if (gameResumeSignal != null)
            {
                gameResumeSignal.RemoveListener(ResumeGame);
            }
        }

        #region Game

        [PublicAPI]
        public void StartGame() => gameStartSignal.Dispatch();

        /// <summary>
        /// Passes the optional reason, null by default, to the end-game model. Whether the game
        /// actually ends is decided by that model.
        /// </summary>
        [PublicAPI]
        public void LoseGame(string reason = null) => gameEndModel.TryEndGame(reason);

        #endregion

        #region CustomSave

        /// <summary>
        /// When no custom save model was resolved, this returns a freshly constructed T, and
        /// nothing is stored.
        /// </summary>
        [PublicAPI]
        public T GetCustomSave<T>() where T : new() =>
            customSaveModel != null ? customSaveModel.GetCustom<T>() : new T();

        /// <summary>
        /// When no save model was resolved, this call is silently ignored.
        /// </summary>
        [PublicAPI]
        public void SetCustomSave<T>(T save)
        {
            if (customSaveModel != null)
            {
                customSaveModel.SetCustom(save);
            }
        }

        #endregion

        #region Score

        [PublicAPI]
        public void SetCurrentScore(int score) => scoreModel.CurrentScore = score;

        /// <summary>
        /// Only dispatches the signal. Comparing the current score with the best score is left to
        /// whatever handles it.
        /// </summary>
        [PublicAPI]
        public void UpdateBestScore() => updateBestScoreSignal.Dispatch();

        /// <summary>
        /// Returns 0 whenever no custom save model was resolved, without reading the score model.
        /// </summary>
        [PublicAPI]
        public int GetBestScore() => customSaveModel != null ? scoreModel.BestScore : 0;

        #endregion

        #region Audio

        /// <summary>
        /// Forwards to the audio player, which plays the clip on a pooled effects source and
        /// returns that source.
        /// </summary>
        [PublicAPI]
        public AudioSource PlaySfx(AudioClip clip) => audioPlayer.PlaySfx(clip);

        [PublicAPI]
        public AudioSource PlayMusic(AudioClip clip) => audioPlayer.PlayMusic(clip);

        #endregion

        #region Letters

        [PublicAPI]
        public bool TryGetLetter(out GameObject letterObject, Transform parent)
        {
            letterObject = null;
            return false;
        }

        [PublicAPI]
        public void CollectLetter(char letter) { }

        #endregion

        #region InternalMethods

        /// <summary>
        /// The pause and resume handlers both raise OnGamePause and differ only in the flag.
        /// Exceptions from subscribers are logged so they do not break the signal dispatch.
        /// </summary>
        private void PauseGame()
        {
            try
            {
                OnGamePause.Dispatch(true);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ResumeGame()
        {
            try
            {
                OnGamePause.Dispatch(false);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ContinueGame()
        {
            try
            {
                OnGameContinue.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        #endregion

        #region New Level

        /// <summary>
        /// Asks the interstitial model for an ad at the Restart placement. The level only starts
        /// from the callback passed in, so its timing depends on when that model invokes it.
        /// </summary>
        public void NewLevel(UnityAction startNewLevelAction)
        {
            interstitialsDisplayModel.TryShowAd(AdPlacement.Restart, () => { StartNewLevel(startNewLevelAction); });
        }

        /// <summary>
        /// NewLevelSignal is dispatched before the caller's action runs, so its listeners see the
        /// new level begin before the caller's own setup.
        /// </summary>
        private void StartNewLevel(UnityAction startNewLevelAction)
        {
            newLevelSignal.Dispatch();
            startNewLevelAction.Dispatch();
        }

        public void EndLevel()
        {
            endLevelSignal.Dispatch();
        }

        [PublicAPI]
        public void SetCurrentLevel(int level)
        {
            // Published only as a signal. Listeners decide what a level change means.
            currentLevelChangeSignal.Dispatch(level);
        }

        public void SetCurrentStage(int stage)
        {
            // Written straight into the session statistics, without any signal.
            sessionStatistics.CurrentStage = stage;
        }

        #endregion
    }
}
