/*
 * While enabled, repeatedly waits interval seconds, calls Resources.UnloadUnusedAssets, and polls
 * the operation each frame until it is done, logging progress whenever it rises. Disabling the
 * component stops the loop.
 */
using System.Collections;
using UnityEngine;

namespace Utils
{
    public class BackgroundAssetUnloader : MonoBehaviour
    {
        [SerializeField] private float interval;

        protected void OnEnable()
        {
            Debug.Log("[BackgroundAssetUnloader] Started");
            // Starting the coroutine by name lets OnDisable stop it by the same name, so the two
            // strings must match.
            StartCoroutine("BackgroundCleanup");
        }

        protected void OnDisable()
        {
            StopCoroutine("BackgroundCleanup");
            Debug.Log("[BackgroundAssetUnloader] Stopped");
        }

        private IEnumerator BackgroundCleanup()
        {
            while (true)
            {
                yield return new WaitForSeconds(interval);
                Debug.Log("[BackgroundAssetUnloader] Unloading unused assets...");

                AsyncOperation operation = Resources.UnloadUnusedAssets();

                float progress = operation.progress;
                // Yielding null checks once per frame; the next wait starts only after the unload
                // finishes, so cycles never overlap.
                while (!operation.isDone)
                {
                    if (operation.progress > progress)
                    {
                        progress = operation.progress;
                        Debug.Log("[BackgroundAssetUnloader] Progress: " + progress);
                    }
                    yield return null;
                }

                Debug.Log("[BackgroundAssetUnloader] Done");
            }
        }
    }
}
