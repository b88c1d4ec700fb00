using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utils;

namespace Graphs
{
    /// <summary>
    /// Runs a StateCanvas: enters its entry-point node at Start, then each frame takes the first link
    /// whose conditions all hold. A node's objects live while it is current and share this object's
    /// LocalEvents as their dispatcher.
    /// </summary>
    public class StateMachine : MonoBehaviour
    {
        [SerializeField]
        private StateCanvas stateCanvas;

        private LocalEvents eventDispatcher;
        private Node currentNode;
        private List<GameObject> nodeObjects = new List<GameObject>();

        private void Awake()
        {
            this.eventDispatcher = this.gameObject.AddComponent<LocalEvents>();
        }

        private void Start()
        {
            this.Enter(this.stateCanvas.Nodes.First(n => n.EntryPoint));
        }

        private void Update()
        {
            foreach (var link in this.currentNode.Links)
            {
                if (link.Conditions.All(c => c.IsValid))
                {
                    this.Leave();
                    this.Enter(link.To);
                    return;
                }
            }
        }

        /// <summary>
        /// Objects get the dispatcher before their Start; conditions get it before Create.
        /// </summary>
        private void Enter(Node node)
        {
            Debug.Log("[StateMachine] Entering node: " + node.Name);
            this.currentNode = node;
            foreach (var path in node.GameObjects)
            {
                var go = Instantiate(Resources.Load<GameObject>(path));
                this.nodeObjects.Add(go);
                ICommunicantUtils.RegisterEventDispatcher(this.eventDispatcher, go.GetComponentsInChildren<MonoBehaviour>(true));
            }

            GlobalEvents.Invoke<OnNodeInstantiated>(new OnNodeInstantiated());

            foreach (var link in node.Links)
            {
                ICommunicantUtils.RegisterEventDispatcher(this.eventDispatcher, link.Conditions.ToArray());
                foreach (var condition in link.Conditions)
                {
                    condition.Create();
                }
            }
        }

        private void Leave()
        {
            foreach (var condition in this.currentNode.Links.SelectMany(l => l.Conditions))
            {
                condition.Destroy();
            }

            foreach (var go in this.nodeObjects)
            {
                go.SetActive(false);
                Destroy(go);
            }
            this.nodeObjects.Clear();
        }
    }
}
