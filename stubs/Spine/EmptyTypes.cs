// Stand-in for the Spine runtime types that only the interfaces under src/Spine name; none of their members is used.
namespace Spine
{
	public class Skin { }
	public class AtlasPage { }
	public class RegionAttachment { }
	public class MeshAttachment { }
	public class WeightedMeshAttachment { }
	public class BoundingBoxAttachment { }
}

namespace Spine.Unity.MeshGeneration
{
	public struct SubmeshInstruction { }
	public struct MeshAndMaterials { }
	public class SubmeshedMeshInstruction { }
}
