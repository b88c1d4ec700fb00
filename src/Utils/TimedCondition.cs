/*
 * A link condition that turns valid a set number of seconds after Create. It runs its delay on the
 * shared CoroutineRunner, because a ScriptableObject cannot start coroutines itself.
 */
using System.Collections;
using UnityEngine;

namespace Utils
{
    public class TimedCondition : LinkCondition
    {
        [SerializeField]
        private float delay;

        private bool isValid;

        public override bool IsValid
        {
            get
            {
                return this.isValid;
            }
        }

        public override void Create()
        {
            this.isValid = false;

            Dependencies.Get<CoroutineRunner>().StartCoroutine(Delay(this.delay));
        }

        private IEnumerator Delay(float delay)
        {
            yield return new WaitForSeconds(delay);
            this.isValid = true;
        }
    }
}
