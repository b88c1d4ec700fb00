/*
 * Lets code that is not a MonoBehaviour run Unity coroutines by forwarding them to an empty helper
 * component on a lazily created GameObject named CoroutineRunner. When obtained through
 * Dependencies.Get, one runner and its host object are shared by all callers. Dispose destroys the
 * host, which also stops every coroutine it was running.
 */
using UnityEngine;
using System.Collections;
using System;

namespace Utils
{
    public class CoroutineRunner : IDependency, IDisposable
    {
        private CoroutineRunnerHelper coroutineRunnerHelper;

        private CoroutineRunnerHelper CoroutineRunnerHelper
        {
            get
            {
                // Unity's overloaded == treats a destroyed helper as null, so a host destroyed by
                // Dispose or by a scene change is replaced on next access.
                if (coroutineRunnerHelper == null)
                {
                    coroutineRunnerHelper = new GameObject("CoroutineRunner").AddComponent<CoroutineRunnerHelper>();
                }

                return coroutineRunnerHelper;
            }
        }

		public void Dispose()
		{
			if (coroutineRunnerHelper != null)
            {
                UnityEngine.Object.Destroy(coroutineRunnerHelper.gameObject);
            }
		}

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return CoroutineRunnerHelper.StartCoroutine(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            CoroutineRunnerHelper.StopCoroutine(routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            CoroutineRunnerHelper.StopCoroutine(routine);
        }

	}

	/// <summary>
	/// An empty component that exists only to own and run the coroutines.
	/// </summary>
	class CoroutineRunnerHelper : MonoBehaviour
	{
	}
}
