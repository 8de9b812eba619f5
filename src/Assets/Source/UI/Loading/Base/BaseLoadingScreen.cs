/*
 * Base for loading screens. A subclass calls initializeLoadingScreen and then loadScene, which
 * maps loadingTarget to a scene name. It then starts a coroutine that loads that scene in the
 * background but holds activation for delay seconds before switching.
 */
using UnityEngine;
using System.Collections;
using Assets.Source.Utilities;
using UnityEngine.SceneManagement;

namespace Assets.Source.UI.Loading.Base
{
    public class BaseLoadingScreen : CustomMono
    {
        public enum LOADING_TARGET
        {
            MENU_SCENE = 0,
            GARAGE_SCENE,
            RACE_SCENE
        }

        public LOADING_TARGET loadingTarget = LOADING_TARGET.MENU_SCENE;
        protected AsyncOperation asyncOperation = null;
        public float delay = 4f;

        protected virtual void initializeLoadingScreen()
        {
            initializeCustomMono();
        }

        protected void loadScene()
        {
            // A target outside the three cases starts no load.
            switch(loadingTarget)
            {
                case LOADING_TARGET.MENU_SCENE:
                    StartCoroutine(loadScene("menu"));
                    break;
                case LOADING_TARGET.GARAGE_SCENE:
                    StartCoroutine(loadScene("garage"));
                    break;
                case LOADING_TARGET.RACE_SCENE:
                    StartCoroutine(loadScene("race"));
                    break;
            }
        }

        IEnumerator loadScene(string name)
        {
			// This code is for simulating amount of delay, in a real scenario 'delay' can be 
			// removed and asyncOperation.allowSceneActivation = false should be kept.
            asyncOperation = SceneManager.LoadSceneAsync(name);

            // With activation held, Unity loads in the background but does not switch scenes, so
            // the current screen stays up for the whole delay.
            asyncOperation.allowSceneActivation = false;

            yield return new WaitForSeconds(delay);

            asyncOperation.allowSceneActivation = true;

            yield return asyncOperation;
        }
    }
}
