/*
 * Declares serializable enumerations used as setting choices: modes for image effects such as
 * antialiasing, bloom, depth of field, edge detection, lens flares and sun shafts, a wheel-drive
 * choice, and mission settings for distance targets, minimap icons, weapons and pickup object
 * types. Each member has an explicit integer, and stored enum fields keep that integer, so
 * renumbering a member changes what existing data means.
 */
using System;

[Serializable]
public enum AAMode
{
	FXAA2 = 0,
	FXAA3Console = 1,
	FXAA1PresetA = 2,
	FXAA1PresetB = 3,
	NFAA = 4,
	SSAA = 5,
	DLAA = 6,
}

[Serializable]
public enum BloomScreenBlendMode
{
	Screen = 0,
	Add = 1,
}

[Serializable]
public enum BokehDestination
{
	Background = 1,
	Foreground = 2,
	/// <summary>
	/// Equals Background | Foreground (1 | 2), so these three values can also be read as bit flags.
	/// </summary>
	BackgroundAndForeground = 3,
}

[Serializable]
public enum ColorCorrectionMode
{
	Simple = 0,
	Advanced = 1,
}

[Serializable]
public enum Dof34QualitySetting
{
	OnlyBackground = 1,
	BackgroundAndForeground = 2,
}

[Serializable]
public enum DofBlurriness
{
	Low = 1,
	High = 2,
	VeryHigh = 4,
}

[Serializable]
public enum DofResolution
{
	/// <summary>
	/// No member is 0, so a field left at its default value matches no named member.
	/// </summary>
	High = 2,
	Medium = 3,
	Low = 4,
}

[Serializable]
public enum EdgeDetectMode
{
	TriangleDepthNormals = 0,
	RobertsCrossDepthNormals = 1,
	SobelDepth = 2,
	SobelDepthThin = 3,
	TriangleLuminance = 4,
}

[Serializable]
public enum HDRBloomMode
{
	Auto = 0,
	On = 1,
	Off = 2,
}

[Serializable]
public enum JWheelDrive
{
	Front = 0,
	Back = 1,
	All = 2,
}

[Serializable]
public enum LensflareStyle34
{
	Ghosting = 0,
	Anamorphic = 1,
	Combined = 2,
}

[Serializable]
public enum MisDistance
{
	player = 0,
	point = 1,
	man = 2,
	car = 3,
	/// <summary>
	/// The @ prefix lets the C# keyword object be used as a member name.
	/// </summary>
	@object = 4,
}

[Serializable]
public enum MisDistanceType
{
	normal = 0,
	collect = 1,
	byStep = 2,
}

[Serializable]
public enum MisMiniMapIcon
{
	none = 0,
	yellow_small = 1,
	yellow_big = 2,
	red_small = 3,
	red_big = 4,
	green_small = 5,
	green_big = 6,
	yellow_man = 7,
	red_man = 8,
	green_man = 9,
	green_arrow = 10,
}

[Serializable]
public enum MisWeapon
{
	none = 0,
	pm = 1,
	deagle = 2,
	mac10 = 3,
	aksu = 4,
	p90 = 5,
	ak74 = 6,
	m16 = 7,
	m4 = 8,
	lr300 = 9,
	fntps = 10,
	m60 = 11,
	awp = 12,
	minigun = 13,
	flame = 14,
	rpg7 = 15,
}

[Serializable]
public enum ShaftsScreenBlendMode
{
	Screen = 0,
	Add = 1,
}

[Serializable]
public enum SunShaftsResolution
{
	Low = 0,
	Normal = 1,
	High = 2,
}

[Serializable]
public enum TweakMode34
{
	Basic = 0,
	Complex = 1,
}

[Serializable]
public enum object_type
{
	armor = 0,
	health = 1,
	weapon = 2,
	parachute = 3,
}
