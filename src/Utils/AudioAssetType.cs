/*
 * Lists the eight categories that an AudioAsset can be tagged with.
 */
namespace Utils
{
	public enum AudioAssetType {
		BACKGROUND,
		CRYPT_MUSIC,
		EFFECT,
		SCORE,
		SFX,
		MUSIC,
		VOICE_OVER,
		CHARACTER_MUSIC
	}
}
