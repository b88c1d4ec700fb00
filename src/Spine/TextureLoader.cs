/*
 * Declares loading a texture for an atlas page and unloading it.
 */
namespace Spine {
	public interface TextureLoader {
		void Load (AtlasPage page, string path);

		void Unload (object texture);
	}
}
