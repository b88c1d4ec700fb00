using System.Collections.Generic;

namespace Spine.Unity.MeshGeneration {
	/// <summary>
	/// Interface for a generator for meshes containing multiple submeshes.
	/// </summary>
	public interface ISubmeshedMeshGenerator {
		/// <summary>
		/// GenerateMesh takes the instruction that this returns, so call the two in that order for
		/// each skeleton state.
		/// </summary>
		SubmeshedMeshInstruction GenerateInstruction (Skeleton skeleton);
		MeshAndMaterials GenerateMesh(SubmeshedMeshInstruction wholeMeshInstruction);

		/// <summary>
		/// Gets the separators in which the SkeletonRendererCustomMaterial class will separate submeshes.
		/// This do not specify the list of blend modes or materials used in the separator slots. It is just a list of "cutting points" where submeshes should be separated.
		/// The SkeletonRendererCustomMaterial class keeps track of submesh materials and blend modes used.
		/// </summary>
		/// <value>The separators.</value>
		List<Slot> Separators { get; }
	}
}
