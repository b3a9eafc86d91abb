//tutorial states

public enum TutorialState
{
	/// <summary>
	/// Lies outside 0 to Count minus 1.
	/// </summary>
	None = -1,
	
	
	ChooseTrainer = 0,
	BuildMaintenance = 1,
	BuildStadium = 2,
	BuildPool = 3,
	ParkLevelUp = 4,
	StageSelector = 5,
	Stage1 = 6,
	StageResult = 7,
	TheatreBuild = 8,
	CustomEditor = 9,
	PlayCustomShow = 10,
	Nurturing = 11,
	CustomizeAnimal = 12,
	NoEnergy = 13,
	ReturningUser = 14,
	Achievement = 15,
	DailySpin = 16,
	Notification = 17,
	MovingStructure = 18,
	
	/// <summary>
	/// Implicitly 19, one past MovingStructure, so it counts the states 0 to 18.
	/// </summary>
	Count,
}
