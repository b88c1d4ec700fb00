/*
 * Declares a generator turning a skeleton into one Unity mesh at a settable scale.
 */
namespace Spine.Unity.MeshGeneration {
	public interface ISimpleMeshGenerator {
		UnityEngine.Mesh GenerateMesh (Skeleton skeleton);
		UnityEngine.Mesh LastGeneratedMesh { get; }
		float Scale { set; }
	}
}
