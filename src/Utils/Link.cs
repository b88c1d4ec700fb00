/*
 * A saved asset for a directed edge between two nodes of a state graph, together with the
 * conditions attached to it. From and To can be rewired through their setters, while Conditions is
 * read-only and starts as an empty array.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    public class Link : ScriptableObject
    {
        [SerializeField]
        private Node from;

        [SerializeField]
        private Node to;

        [SerializeField]
        private LinkCondition[] conditions = new LinkCondition[0];

        public Node From
        {
            get
            {
                return this.from;
            }

            set
            {
                this.from = value;
            }
        }

        public Node To
        {
            get
            {
                return this.to;
            }

            set
            {
                this.to = value;
            }
        }

        public IEnumerable<LinkCondition> Conditions
        {
            get
            {
                return this.conditions;
            }
        }
    }
}
