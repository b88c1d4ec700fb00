/*
 * Lists the attachment kinds, numbered from zero starting at region.
 */
namespace Spine {
	public enum AttachmentType {
		region = 0, boundingbox, mesh, weightedmesh, linkedmesh, weightedlinkedmesh
	}
}
