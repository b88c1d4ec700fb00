namespace Spine {
	/// <summary>Loads attachments, eg from an atlas.</summary>
	public interface AttachmentLoader {
		/// <returns>May be null to not load any attachment.</returns>
		RegionAttachment NewRegionAttachment (Skin skin, string name, string path);

		/// <returns>May be null to not load any attachment.</returns>
		MeshAttachment NewMeshAttachment (Skin skin, string name, string path);

		/// <returns>May be null to not load any attachment.</returns>
		WeightedMeshAttachment NewWeightedMeshAttachment (Skin skin, string name, string path);

		/// <returns>May be null to not load any attachment.</returns>
		BoundingBoxAttachment NewBoundingBoxAttachment (Skin skin, string name);
	}
}
