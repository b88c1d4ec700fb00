/*
 * Enumerates the two spawn modes, Static and OnDirection.
 */
using UnityEngine;

namespace MagicalFX {
	public enum SpawnMode { Static, OnDirection };

}
