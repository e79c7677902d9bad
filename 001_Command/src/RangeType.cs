using System;

/// <summary>
/// None is 0 and means no targeting shape.
/// </summary>
public enum RangeType
{
	None,
	Single,
	Circle,
	Sector,
	Line,
	Eject
}
