/// <summary>
/// Values are set explicitly and do not follow declaration order, so moving a line does not change
/// its number. 55 to 58 are not assigned.
/// </summary>
public enum TutorialAction {

	/// <summary>
	/// Holding the value 0, this is the enum's default, so a TutorialAction left unassigned reads
	/// as ChooseTrainer_Choose rather than None.
	/// </summary>
	ChooseTrainer_Choose   = 0,
		
	BuildTutorial_TabBuildMenu = 1,
	BuildTutorial_AcceptPosition = 2,
	/// <summary>
	/// Rotate, MoveBuilding and BuildingValid take 49 to 51 while sitting between 2 and 3, so order
	/// within a group does not follow the numbers.
	/// </summary>
	BuildTutorial_Rotate = 49,
	BuildTutorial_MoveBuilding = 50,
	BuildTutorial_BuildingValid = 51,
	BuildTutorial_ClickSpeedUp = 3,
	BuildTutorial_BuildComplete = 4,
	BuildTutorial_SelectMaintenance = 5,
	BuildTutorial_SelectStadium = 6,
	BuildTutorial_SelectPool = 7,
	BuildTutorial_SelectStadiumBuild = 8,
	BuildTutorial_SelectPoolBuild = 9,

	
	StageSelector_GoToStageSelector = 10,
	StageSelector_EnterStageSelector = 11,
	StageSelector_GoToStage1 = 12,
	
	Stage_SequenceComplete = 13, 
	/// <summary>
	/// Start and Move use 53 and 54, later than Stage_SequenceComplete at 13.
	/// </summary>
	Stage_SequenceStart = 53, 
	Stage_SequenceMove = 54,

	TheatreBuild_CustomEditor = 14,
	
	CustomEditor_PlaceProps = 15,
	CustomEditor_FirstProp = 52,
	CustomEditor_SelectStep = 16,
	CustomEditor_AllStepComplete = 17,
	CustomEditor_Save = 18,

	PlayCustom_OpenTravel = 19,
	PlayCustom_ClickMatchMacking = 20,
	PlayCustom_EnterOtherPlayerPark = 21,
	PlayCustom_ClickCustomShows = 22,
	PlayCustom_SelectCustom = 23,
	PlayCustom_ClickPlay = 24,
	PlayCustom_EnterCustomShow = 25,
	PlayCustom_Result = 26,
	PlayCustom_SelectAnimal = 27,
	PlayCustom_ClickQuit	= 28,

	NoEnergy_GotoPark = 29,
	NoEnergy_ClickFisherman = 30,
	NoEnergy_ClickCollect = 31,
	NoEnergy_PlayNurturing = 32,

	Nurturing_Poke	= 33,
	Nurturing_Rub = 34,
	Nurturing_Move = 35,
	Nurturing_Feed = 36,
	/// <summary>
	/// Jumps to 41 because 37 to 40 belong to the generic actions below.
	/// </summary>
	Nurturing_Stats = 41,

	CustomizeAnimal_Equip = 42,
	CustomizeAnimal_Remove = 43,
	
	ReturningUser_Collect = 44,
	DailySpin_Spin = 45,

	Achievement_ClickAchieve = 46,
	Achievement_ClickCollect = 47,

	Notification_ClickNotif = 48,

	MovingStructure_StartHolding = 61,
	
	/// <summary>
	/// Entries from here on carry no group prefix, unlike those above.
	/// </summary>
	TutorialNext = 37, // for long dialogue
	WaitTime	   = 38,
	NoneSpecific = 39,
	ValidatePressed = 40,
	HUDBtnPressed = 59,
	ConfirmationAccept = 60,
	
	/// <summary>
	/// These are the only negative values, below 0 and below the highest value, 61.
	/// </summary>
	None = -1, 
	Unaffected = -2,
}
