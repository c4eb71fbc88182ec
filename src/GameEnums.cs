/// <summary>
/// Vehicle drive layouts, speed units, and item highlight effects.
/// </summary>
internal enum CarDriveType {
	FrontWheelDrive = 0,
	RearWheelDrive = 1,
	FourWheelDrive = 2,
}

internal enum SpeedType {
	MPH = 0,
	KPH = 1,
}

public enum ItemEffect {
	Pulsing = 0,
	Fade = 1,
	None = 2,
}
