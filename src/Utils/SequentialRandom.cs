/*
 * Returns elements in random order without repeats until each has been given once, then starts a
 * new round. The constructor copies the input, and Reset forgets the current round so any element
 * can come next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    public class SequentialRandom<T> where T : class
    {
        private List<T> currentOrder;
        private List<T> elements;

        public SequentialRandom(IEnumerable<T> elements)
        {
            currentOrder = new List<T>();
            this.elements = new List<T>(elements);

            if (this.elements.Count <= 0)
            {
                Debug.LogError("[SequentialRandom] No elements received.");
            }
        }

        public void Reset()
        {
            currentOrder.Clear();
        }

        public T GetNext()
        {
            T element;
            // A full round starts a new one whose first pick differs from the last element
            // returned, so with A, B and C a round ending in C cannot start with C.
            if (currentOrder.Count >= elements.Count)
            {
                if (elements.Count > 1)
                {
                    while (true)
                    {
						element = elements[UnityEngine.Random.Range(0, elements.Count)];
                        if (currentOrder[currentOrder.Count - 1] != element)
                        {
                            break;
                        }
                    }
                }
                else if (elements.Count > 0)
                {
					element = elements[UnityEngine.Random.Range(0, elements.Count)];
                }
                else
                {
                    // Reached only with no elements, since an empty round already counts as full.
                    throw new InvalidOperationException("[SequentialRandom] No elements received.");
                }

                currentOrder.Clear();
                currentOrder.Add(element);
            }
            else
            {
                // Redraws until it hits an unused element, so late picks in a large round may take
                // many draws.
                while (true)
                {
					element = elements[UnityEngine.Random.Range(0, elements.Count)];
                    if (!currentOrder.Contains(element))
                    {
                        currentOrder.Add(element);
                        break;
                    }
                }
            }

            return element;
        }
    }
}
