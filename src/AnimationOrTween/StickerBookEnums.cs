/*
 * Declares the game's shared value types: a button colour scheme of nullable colours, and enums
 * for stats, achievements, rewards, tasks, skills, track pieces, props, swipes, environments,
 * deaths, loops and tween playback. Enum members take their integer values from declaration order
 * unless a value is given. Several enums repeat names at different positions, so the same name can
 * stand for different numbers in different enums.
 */
using UnityEngine;

/// <summary>
/// All four colours are nullable, so a default-constructed scheme has every colour unset; check
/// HasValue before reading Value, which throws on null.
/// </summary>
public struct ButtonColorScheme
{	
	public Color32? light;			//hover or gradient 1,
	public Color32? selected; 		//gradiemt 2
	public Color32? unavailable;
	public Color32? original;
}


public enum Stat
{
	/// <summary>
	/// Value 0, so an uninitialised Stat reads as NotSet.
	/// </summary>
	NotSet,
	Diamond,
	Goldbar,
	GoldChainClock,
	GoldChainDollar,
	GoldSkull,
	Headphones,
	LpBlack,
	TapeBlack,
	CoinsFriends,
	AllCoinsJetpack,
	OwnCharacters,
	TaskSetCompleted,
	TaskCompleted,
	TopRunRank1,
	TopRunRank2,
	TopRunRank3,
	TopRunRank4,
	TopRunRank5,
	TopRunRank6,
	TopRunRank7,
	TopRunRank8,
	TopRunRank9,
	TopRunRank10,
	TopRunRank5orBetter,
	PickupPowerup,
	PokeFriend,
	KeysCollected,
	/// <summary>
	/// TopRunRank0 is 28, not 13: it follows KeysCollected, apart from TopRunRank1 to TopRunRank10
	/// (14 to 23), so computing a rank's member as TopRunRank1 plus an offset cannot reach rank 0.
	/// </summary>
	TopRunRank0,
	ChestesOpened,
	TopRunFriendsBeaten,
	WordyWeekendChallengesCompleted
}


		/// <summary>
		/// Holds the same names as AchieveType but without its leading Helmet, so each name is one
		/// lower here: Sprinter is 1 here and 2 in AchieveType, and an integer cast between the two
		/// lands on the neighbouring member.
		/// </summary>
		public enum AchieveTarget
		{
			NoviceRunner,
			Sprinter,
			_5KRunner,
			Marathoner,
			PocketChange,
			LumpSum,
			Payday,
			MoneyBags,
			Magnet,
			Stingy,
			MiserRun,
			AllergictoGold,
			NoTripRunner,
			CheatDeath,
			DoubleResurrection,
			LuckStrike,
			_9Lives,
			_10KClub,
			_50KClub,
			_100KClub,
			MillionClub,
			HeadStart,
			SpeedyStart,
			GEMAmateur,
			GEMCollector,
			GEMexpert,
			knight,
			prince,
			king,
			Partner,
			party,
			team,
			goodplayer,
			master,
			prefessional,
			Audience,
			Fans,
			Powerful,
			DailyDayAch,
			HaveAJob,
			BountyHunters,

			//IOS achievements
			CollectGems1,
			/// <summary>
			/// Each tiered kind lists levels 1 to 3 in a row, so level n equals the level-1 member
			/// plus n - 1; CollectGems1 is 41 here.
			/// </summary>
			CollectGems2,
			CollectGems3,
			CollectCoins1,
			CollectCoins2,
			CollectCoins3,
			Scores1,
			Scores2,
			Scores3,
			UserHeadSprint1,
			UserHeadSprint2,
			UserHeadSprint3,
			OpenBox1,
			OpenBox2,
			OpenBox3,
			GetFreeReward1,
			GetFreeReward2,
			GetFreeReward3,
			PickUpPowerUps1,
			PickUpPowerUps2,
			PickUpPowerUps3,
			PickUpShield1,
			PickUpShield2,
			PickUpShield3,
			PickUpDoubleScore1,
			PickUpDoubleScore2,
			PickUpDoubleScore3,
			PickUpSprint1,
			PickUpSprint2,
			PickUpSprint3,
			PickUpMagent1,
			PickUpMagent2,
			PickUpMagent3,
			UserSaveMe1,
			UserSaveMe2,
			UserSaveMe3,
			DailyDay,
			DieForFall1,
			DieForFall2,
			DieForFall3,
			DieForTrain1,
			DieForTrain2,
			DieForTrain3
		}

		/// <summary>
		/// Helmet at 0 is the default value and pushes every following name one above its
		/// AchieveTarget counterpart.
		/// </summary>
		public enum AchieveType
		{
			Helmet,
			NoviceRunner,
			Sprinter,
			_5KRunner,
			Marathoner,
			PocketChange,
			LumpSum,
			Payday,
			MoneyBags,
			Magnet,
			Stingy,
			MiserRun,
			AllergictoGold,
			NoTripRunner,
			CheatDeath,
			DoubleResurrection,
			LuckStrike,
			_9Lives,
			_10KClub,
			_50KClub,
			_100KClub,
			MillionClub,
			HeadStart,
			SpeedyStart,
			GEMAmateur,
			GEMCollector,
			GEMexpert,
			knight,
			prince,
			king,
			Partner,
			party,
			team,
			goodplayer,
			master,
			prefessional,
			Audience,
			Fans,
			Powerful,
			DailyDayAch,
			HaveAJob,
			BountyHunters,
			//IOS achievements
			CollectGems1,
			CollectGems2,
			CollectGems3,
			CollectCoins1,
			CollectCoins2,
			CollectCoins3,
			Scores1,
			Scores2,
			Scores3,
			UserHeadSprint1,
			UserHeadSprint2,
			UserHeadSprint3,
			OpenBox1,
			OpenBox2,
			OpenBox3,
			GetFreeReward1,
			GetFreeReward2,
			GetFreeReward3,
			PickUpPowerUps1,
			PickUpPowerUps2,
			PickUpPowerUps3,
			PickUpShield1,
			PickUpShield2,
			PickUpShield3,
			PickUpDoubleScore1,
			PickUpDoubleScore2,
			PickUpDoubleScore3,
			PickUpSprint1,
			PickUpSprint2,
			PickUpSprint3,
			PickUpMagent1,
			PickUpMagent2,
			PickUpMagent3,
			UserSaveMe1,
			UserSaveMe2,
			UserSaveMe3,
			DailyDay,
			DieForFall1,
			DieForFall2,
			DieForFall3,
			DieForTrain1,
			DieForTrain2,
			DieForTrain3
		}

//////////////////////////////////////////
	public enum CelebrationRewardType
	{
		_notset,
		coins,
		powerup,
		keys,
		character,
		highscore
	}
	/// <summary>
	/// In both reward enums the unset member is 0, so a default value reads as unset.
	/// </summary>
	public enum CelebrationRewardOrigin
	{
		Notset,
		Chest,
		SuperChest,
		CharacterUnlock,
		NewHighScore,
		ChestMini
	}

///////////////////


	public enum TaskTarget{
		/// <summary>
		/// Values match TaskType only up to EarnCoin (1 in both); Score is 3 here and 4 there, and
		/// TaskSet has no TaskType member of the same name.
		/// </summary>
		none,
		EarnCoin,
		SpendCoin,		
		Score,
		Jump,
		Roll, 
		RollLeft, 
		RollCenter, 
		RollRight, 
		Sprint, 
		Shield,
		Letters,
		Magnets,
		Chestes,
		Fall,
		DailyQuests,
		Symbols, 
		CrashGears,
		Powerups,
		Headstart,
		CoinsWithMagnet,
		BuyMysterybox,
		TimeDeath,
		Helmet,
		NoCoinsWithoutScore,
		DoubleMultiplier,
		ReachTaskSet,
		HaveUpgrades,
		HaveHeadStartLarge,
		TaskSet,
		ActivePowerups,
		StayInOneLane,
		DailyQuestInRow,
		NoJumpsWithoutScore,
		NoRollsWithoutScore,
		NoPowerUpsWithoutScore,
		OneOfEachPowerup, 
		ScoreBooster,
		BeatOwnHighscore,
		PickupKeys,
		SpendKeys,
		ScoreWithScorebooster,
		EarnCoinWithoutTouchingGround,
		CollectCoinsLeftLane,
		CollectCoinsCenterLane,
		CollectCoinsRightLane,
		GetExactlyAmountOfCoins
	}

	/// <summary>
	/// Adds SingleRun variants beside several counters; EarnCoinSingleRun at 2 pushes SpendCoin and
	/// everything after it off TaskTarget's numbering.
	/// </summary>
	public enum TaskType{
		none,
		EarnCoin,
		EarnCoinSingleRun,
		SpendCoin,		
		Score,		
		Jump,
		JumpSingleRun,
		Roll, 
		RollSingleRun, 
		RollLeft, 
		RollCenter, 
		RollRight, 
		Sprint, 
		SprintSingleRun,
		Shield,
		ShieldSingleRun,
		Letters,
		Magnets,
		MagnetsSingleRun,
		Chestes,
		DailyQuests,
		Symbols, 
		CrashGears,
		Fall,
		Powerups,
		Headstart,
		CoinsWithMagnet,
		BuyMysterybox,
		TimeDeath,
		ScoreSingleRun,
		Helmet,
		NoCoinsWithoutScore,
		DoubleMultiplierSingleRun,
		ReachTaskSet,
		HaveUpgrades,
		HaveHeadStartLarge,
		ActivePowerups,
		StayInOneLane,
		DailyQuestInRow,
		NoJumpsWithoutScore,
		NoRollsWithoutScore,
		NoPowerUpsWithoutScore,
		OneOfEachPowerup, 
		ScoreBooster,
		BeatOwnHighscore,
		GetExactlyAmountOfCoins,
		ScoreWithScorebooster,
		EarnCoinWithoutTouchingGround,
		PickupKeysSingleRun,
		PickupKeys,
		SpendKeys,
		CollectCoinsLeftLane,
		CollectCoinsCenterLane,
		CollectCoinsRightLane
	}
///////////////////

	public enum DoubleSkillType{
		Sprint,
		Shield,
		GetGold,
		AddScore,
		AddGems
	}
//////////////////
	public enum PieceType {
		/// <summary>
		/// Grouped by environment: four intros (0 to 3), eight pieces each for Forest (4 to 11),
		/// Mine (12 to 19), Rock (20 to 27) and Snow (28 to 35), twelve transitions (36 to 47),
		/// Tutorial (48) and jetpack pairs (49 to 56).
		/// </summary>
		ZForesetFlatIntro,
		ZMineFlatIntro,
		ZRockFlatIntro,
		ZSnowFlatIntro,
		ZForestStaight,
		ZForestTurnLeft,
		ZForestTurnRight,
		ZForestJunction,
		ZForestSquareTurnLeft,
		ZForestSquareTurnRight,
		ZForestSquareJunction,
		ZForestSlope,
		ZMineStaight,
		ZMineTurnLeft,
		ZMineTurnRight,
		ZMineJunction,
		ZMineSquareTurnLeft,
		ZMineSquareTurnRight,
		ZMineSquareJunction,
		ZMineSlope,
		ZRockStaight,
		ZRockTurnLeft,
		ZRockTurnRight,
		ZRockJunction,
		ZRockSquareTurnLeft,
		ZRockSquareTurnRight,
		ZRockSquareJunction,
		ZRockSlope,
		ZSnowStaight,
		ZSnowTurnLeft,
		ZSnowTurnRight,
		ZSnowJunction,
		ZSnowSquareTurnLeft,
		ZSnowSquareTurnRight,
		ZSnowSquareJunction,
		ZSnowSlope,
		ZForestToMine,
		ZForestToRock,
		ZForestToSnow,
		ZMineToForest,
		ZMineToRock,
		ZMineToSnow,
		ZRockToMine,
		ZRockToForest,
		ZRockToSnow,
		ZSnowToForest,
		ZSnowToMine,
		ZSnowToRock,
		Tutorial,
		SnowJetpack,
		SnowJetpackLanding,
		RockJetpack,
		RockJetpackLanding,
		MineJetpack,
		MineJetpackLanding,
		ForestJetpack,
		ForestJetpackLanding,
		/// <summary>
		/// Equals 57, the number of members before it; inserting a member above it moves its value.
		/// </summary>
		ZMaxx
	}

//////////////////

	public enum PropType {
		doubleMultiplier,
		coinmagnet,
		flypack,
		shield,
		/// <summary>
		/// _notset is 4, not 0, so a default PropType is doubleMultiplier rather than _notset.
		/// </summary>
		_notset,
		headstart2000,
		chest,
		helmet,
		sprintStart,
		supershoes,
		letters,
		scorebooster,
		gem,
		springJump,	
		sprint,	
		ChargeEnergy
	}

//////////////////

	public enum SwipeDir {
		Up,
		Down,
		Left,
		Right,
		LeftLean,
		RightLean,
		NotLean,
		/// <summary>
		/// None is 7; a default SwipeDir is Up.
		/// </summary>
		None
	}
	
	public enum ScrollDirection {
		Up,
		Down,
		Left,
		Right,
		Stationary
	}
///////////////////
	public enum EnvType {
		Mine,
		Rock,
		Forest,
		Snow,
		/// <summary>
		/// None is 4; a default EnvType is Mine.
		/// </summary>
		None
	}	
	public enum DieType {
		Hit,
		Stumble,
		FixedPoint,
		/// <summary>
		/// None is 3; a default DieType is Hit.
		/// </summary>
		None
	}
///////////////////
	public enum TrackPieceTypeCategory {
		/// <summary>
		/// Normal is 0 and so the default; the real categories run to Intro at 9, leaving
		/// kTrackPieceMaxx at 10.
		/// </summary>
		kTrackPieceCategoryNormal,			
		
		// First
		kTrackPieceCategoryCompoundPieceStart,
		// Middle
		kTrackPieceCategoryCompoundPieceMiddle,
		// Last
		kTrackPieceCategoryCompoundPieceEnd,
		
		//Jet pack pieces, no coins should spawn on these
		kTrackPieceCategoryJetpack,
		
		//jetpack landing pieces
		kTrackPieceCategoryJetpackLanding,
		
		//turbo headstart pieces, no coins should spawn on these
		kTrackPieceCategoryTurboHeadstart,
		
		//Turbo headstart landing pieces
		kTrackPieceCategoryTurboHeadstartLanding,
		
		//pieces created in 3dsmax....
		kTrackPieceCategoryEnvironmentEndToStart,
		
		kTrackPieceCategoryIntro,
		
		// Maximum number
		kTrackPieceMaxx
	}
	
////////////////////
	public enum LoopType {
		flypack,
		magnet,
		revive,
		unlock,
		start,
		shield,
		chestopen,
		chestshow,
		ingame,
		tramcar,
		/// <summary>
		/// none is 10; a default LoopType is flypack.
		/// </summary>
		none
	}
	public enum FreeRewardType{
		notset,
		coins,
		keys,
		viewcoins,
		viewkeys,
		doublecoins,
		headstart2000,
		scorebooster
	}

namespace AnimationOrTween
{
	/// <summary>
	/// Reverse and Forward are -1 and 1, negations of each other, with Toggle at 0.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay,
		IgnoreDisabledState,
	}
	
	/// <summary>
	/// DisableAfterReverse is -1 and DisableAfterForward is 1, the same numbers as
	/// Direction.Reverse and Direction.Forward, so the two enums compare equal once cast to int.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
