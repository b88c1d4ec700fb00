/*
 * A saved asset holding the list of nodes that make up one state graph, exposed read-only for
 * iteration.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    public class StateCanvas : ScriptableObject
    {
        [SerializeField]
        private List<Node> nodes;

        public IEnumerable<Node> Nodes
        {
            get
            {
                return this.nodes;
            }
        }
    }
}
