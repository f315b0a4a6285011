using System;

namespace PrinterPreferences
{
	/// <summary>
	/// Operating mode enumeration.
	/// </summary>
	public enum OperatingModes : UInt32
	{
		/// <summary>
		/// Values follow declaration order from 0, so reordering changes them.
		/// </summary>
		TearOff,
		PeelMode,
		AutoCutter,
		InternalRewind,
	}
}
