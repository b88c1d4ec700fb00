/*
 * A saved state-graph node holding its links, a position, game objects referenced by string, an
 * entry-point flag and a display name. AddLink creates the list on first use and refuses
 * duplicates, returning whether the list changed. RemoveLink returns false when the link is
 * absent.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils
{
    public class Node : ScriptableObject
    {
        [SerializeField]
        private List<Link> links;

        [SerializeField]
        private Vector2 position;

        [SerializeField, WeakResource(typeof(GameObject))]
        private string[] gameObjects;

        [SerializeField]
        private bool entryPoint;

        [SerializeField]
        private string nodeName = "New Node";

        public IEnumerable<Link> Links
        {
            get
            {
                return this.links;
            }
        }

        public Vector2 Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        public IEnumerable<string> GameObjects
        {
            get
            {
                return this.gameObjects;
            }
        }

        public string Name
        {
            get
            {
                return this.nodeName;
            }
        }

        public bool EntryPoint
        {
            get
            {
                return this.entryPoint;
            }
        }

        public bool AddLink(Link link)
        {
            if(this.links == null)
            {
                this.links = new List<Link>();
            }
            // A link already in the list is not added again, so the same link asset appears at
            // most once.
            if (this.links.Contains(link))
            {
                return false;
            }

            this.links.Add(link);

            return true;
        }

        public bool RemoveLink(Link link)
        {
            if(this.links.Contains(link))
            {
                return this.links.Remove(link);
            }

            return false;
        }
    }
}
