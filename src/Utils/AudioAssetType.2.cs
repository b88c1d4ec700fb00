namespace Utils {
	public enum AudioAssetType
	{
		SFX,
		MUSIC,
		VOICE_OVER,
		CHARACTER_MUSIC
	}

}
