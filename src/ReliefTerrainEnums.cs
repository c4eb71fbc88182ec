/// <summary>
/// Enums for terrain shader settings: colour channels, fog modes, level-of-detail choices, and menu
/// sections of a terrain editor.
/// </summary>
public enum RTPColorChannels {
	R = 0,
	G = 1,
	B = 2,
	A = 3,
}

public enum RTPFogType {
	Exponential = 0,
	Exp2 = 1,
	Linear = 2,
	None = 3,
}

/// <summary>
/// This enum and TerrainShaderLod share the names PM and SIMPLE but number them differently, 3 and
/// 4 here against 1 and 2 there, so they must not be cast into each other.
/// </summary>
public enum RTPLodLevel {
	POM_SoftShadows = 0,
	POM_HardShadows = 1,
	POM_NoShadows = 2,
	PM = 3,
	SIMPLE = 4,
}

public enum ReliefTerrainControlTexturesItems {
	Compose = 0,
	Acquire = 1,
	Controlmaps = 2,
}

public enum ReliefTerrainDerivedTexturesItems {
	Atlasing = 0,
	Heightmaps = 1,
	Bumpmaps = 2,
	Globalnormal = 3,
}

public enum ReliefTerrainMenuItems {
	Details = 0,
	Control = 1,
	CombinedTextures = 2,
	GeneralSettings = 3,
}

public enum ReliefTerrainSettingsItems {
	MainSettings = 0,
	UVblend = 1,
	GlobalColor = 2,
	GlobalNormal = 3,
	Superdetail = 4,
	POMSettings = 5,
	VerticalTex = 6,
	Snow = 7,
	Water = 8,
	Reflections = 9,
}

public enum TerrainShaderLod {
	POM = 0,
	PM = 1,
	SIMPLE = 2,
	CLASSIC = 3,
}
