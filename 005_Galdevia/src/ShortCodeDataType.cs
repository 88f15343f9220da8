using System;

/// <summary>
/// The kinds of target that the data of a short code or programmable button names. Flags may be
/// combined; TimeProfileBased is bit 7, which ManagedDSSKey.SelectsFromTimeProfile tests.
/// </summary>
[Flags]
public enum ShortCodeDataType
{
	Unknown = 0,
	UserNameBased = 0x1,
	ExtensionNumberBased = 0x2,
	GroupNameBased = 0x4,
	GroupNumberBased = 0x8,
	ServiceNameBased = 0x10,
	LineIDBased = 0x20,
	TimeProfileBased = 0x80
}
