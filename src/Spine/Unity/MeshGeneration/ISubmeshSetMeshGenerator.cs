/*
 * Declares building a mesh and materials from a range of submesh instructions.
 */
namespace Spine.Unity.MeshGeneration {
	public interface ISubmeshSetMeshGenerator {
		MeshAndMaterials GenerateMesh (ExposedList<SubmeshInstruction> instructions, int startSubmesh, int endSubmesh);
		bool GenerateNormals { get; set; }
	}
}
