/*
 * Builds the set of promotional study cards that point to other apps, alongside static card arrays
 * for each topic. GetAdvertCards walks a fixed sequence of app pairs and single apps. It skips
 * pairs that include the running app, uses AppInfo.IsFullVersion to pick one app from each pair,
 * and adds a card only when AdControl.IsAdEnabledForStudyCard approves that app ID. Each call
 * returns a newly built array, so callers share no state through it.
 */
using System.Collections.Generic;

public partial class StudyCards
{
	/// <summary>
	/// The topic arrays are static and have no initializer here, so each stays null until some
	/// other code assigns it, and every user of the class sees the same array.
	/// </summary>
	public static StudyCardInfo[] animalsHome;
	public static StudyCardInfo[] animalsForest;
	public static StudyCardInfo[] animalsWorld;
	public static StudyCardInfo[] animalsFreeDemo;
	public static StudyCardInfo[] animalsHomeEx;
	public static StudyCardInfo[] animalsForestEx;
	public static StudyCardInfo[] animalsWorldEx;
	public static StudyCardInfo[] animalsBirds;
	public static StudyCardInfo[] animalsUnderwater;
	public static StudyCardInfo[] animalsInsects;
	public static StudyCardInfo[] demoCardsSaveAnimalsDemo;
	public static StudyCardInfo[] demoCardsAnimalsFreeDemo;
	public static StudyCardInfo[] demoCardsAnimalsFullDemo;
	public static StudyCardInfo[] demoCardsNature;	
	public static StudyCardInfo[] demoCardsVegeFruits;
	public static StudyCardInfo[] demoCardsHumanFullDemo;
	public static StudyCardInfo[] demoCardsTransport;
	public static StudyCardInfo[] humanTransport;
	public static StudyCardInfo[] humanInstruments;
	public static StudyCardInfo[] humanProfessions;
	public static StudyCardInfo[] humanMusicalInstruments;
	public static StudyCardInfo[] humanTableware;
	public static StudyCardInfo[] humanFurniture;
	public static StudyCardInfo[] humanClothesFootwear;
	public static StudyCardInfo[] humanBuildings;
	public static StudyCardInfo[] natureBerries;
	public static StudyCardInfo[] natureFruits;
	public static StudyCardInfo[] natureVegetables;
	public static StudyCardInfo[] natureFlowers;
	public static StudyCardInfo[] natureMushrooms;
	public static StudyCardInfo[] natureNature;
	public static StudyCardInfo[] natureNaturalPhenomenons;
	public static StudyCardInfo[] natureSeasons;
	public static StudyCardInfo[] transInstruments;
	public static StudyCardInfo[] transProfessions;
	public static StudyCardInfo[] transMusicalInstruments;
	public static StudyCardInfo[] transTableware;
	public static StudyCardInfo[] transFurniture;
	public static StudyCardInfo[] transClothesFootwear;
	public static StudyCardInfo[] transBuildings;
	public static StudyCardInfo[] vegefruBerries;
	public static StudyCardInfo[] vegefruFlowers;
	public static StudyCardInfo[] vegefruMushrooms;
	public static StudyCardInfo[] vegefruNature;
	public static StudyCardInfo[] vegefruNaturalPhenomenons;
	public static StudyCardInfo[] vegefruSeasons;

	/// <summary>
	/// Cards are appended in a fixed order: animals, then human or transport, then nature or
	/// vegetables and fruits, then puzzles, save animals (only for some languages), and learn to
	/// read. So at most six cards come back. Every card is a demo card with msgNone, its target app
	/// in demoAppId, the "zMoreApps" resource path and the same scaleFactor, so a layout change has
	/// to be made in each copy.
	/// </summary>
	public static StudyCardInfo[] GetAdvertCards()
	{
		List<StudyCardInfo> list = new List<StudyCardInfo>();

		// The animals card is skipped inside the full animals app and when the current app ID is
		// NOT_DEFINED. In the full build the full animals card is shown; otherwise the free one is.
		if(AppInfo.Id != AppInfo.ID.LearnAnimalsEx && AppInfo.Id != AppInfo.ID.NOT_DEFINED)
		{
			// Only one card of the animals pair is offered. For example, a full build that is not
			// LearnAnimalsEx asks about LearnAnimalsEx and never about LearnAnimalsFree, even if
			// the former is refused.
			if(AppInfo.IsFullVersion)
			{
				if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.LearnAnimalsEx))
				{
					list.Add(new StudyCardInfo
					{
						name = "APPNAME:LearnAnimals-Full",
						resName = "zAnimals",
						demoCardInfo = new DemoCardInfo()
						{
							isDemoCard = true,
							demoMessageKind = DemoCardInfo.MessageKind.msgNone,
							demoAppId = AppInfo.ID.LearnAnimalsEx,
							demoResourcePath = "zMoreApps"
						},
						scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
					});
				}
			}
			else
			{				
				if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.LearnAnimalsFree))
				{
					list.Add(new StudyCardInfo
					{
						name = "APPNAME:LearnAnimals",
						resName = "zAnimalsFree",
						demoCardInfo = new DemoCardInfo()
						{
							isDemoCard = true,
							demoMessageKind = DemoCardInfo.MessageKind.msgNone,
							demoAppId = AppInfo.ID.LearnAnimalsFree,
							demoResourcePath = "zMoreApps"
						},
						scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
					});
				}
			}
		}

		// The whole pair is skipped while running inside either HumanWorld or Transport. For
		// example, with AppInfo.Id equal to Transport, even a full build adds no HumanWorld card.
		// Otherwise a full build offers HumanWorld and a free build offers Transport.
		if(AppInfo.Id != AppInfo.ID.HumanWorld && AppInfo.Id != AppInfo.ID.Transport)
		{
			if(AppInfo.IsFullVersion)
			{
				if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.HumanWorld))
				{
					list.Add(new StudyCardInfo
					{
						name = "APPNAME:HumanWorld",
						resName = "zHuman",
						demoCardInfo = new DemoCardInfo()
						{
							isDemoCard = true,
							demoMessageKind = DemoCardInfo.MessageKind.msgNone,
							demoAppId = AppInfo.ID.HumanWorld,
							demoResourcePath = "zMoreApps"
						},
						scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
					});
				}
			}
			else
			{				
				if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.Transport))
				{					
					list.Add(new StudyCardInfo
					{
						name = "APPNAME:Transport",
						resName = "zTransport",
						demoCardInfo = new DemoCardInfo()
						{
							isDemoCard = true,
							demoMessageKind = DemoCardInfo.MessageKind.msgNone,
							demoAppId = AppInfo.ID.Transport,
							demoResourcePath = "zMoreApps"
						},
						scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
					});
				}
			}
		}

		if(AppInfo.Id != AppInfo.ID.Nature && AppInfo.Id != AppInfo.ID.VegeFruits)
		{
			if(AppInfo.IsFullVersion)
			{
				if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.Nature))
				{
					list.Add(new StudyCardInfo
					{
						name = "APPNAME:Nature",
						resName = "zNature",
						imageCopyright = new CopyrightInfo(),
						demoCardInfo = new DemoCardInfo()
						{
							isDemoCard = true,
							demoMessageKind = DemoCardInfo.MessageKind.msgNone,
							demoAppId = AppInfo.ID.Nature,
							demoResourcePath = "zMoreApps"
						},
						scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
					});
				}
			}
			else
			{				
				if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.VegeFruits))
				{					
					list.Add(new StudyCardInfo
					{
						name = "APPNAME:VegeFruits",
						resName = "zVegeFruits",
						imageCopyright = new CopyrightInfo(),
						demoCardInfo = new DemoCardInfo()
						{
							isDemoCard = true,
							demoMessageKind = DemoCardInfo.MessageKind.msgNone,
							demoAppId = AppInfo.ID.VegeFruits,
							demoResourcePath = "zMoreApps"
						},
						scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
					});
				}
			}
		}

		// Unlike the paired blocks, there is no check on the current app or on full or free status
		// here. The only gate is the ad check, so the card's presence depends on AdControl alone.
		if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.PuzzlesForKids))
		{
			list.Add(new StudyCardInfo
			{
				name = "APPNAME:PuzzlesForKids",
				resName = "zPuzzlesForKids",
				imageCopyright = new CopyrightInfo(),
				demoCardInfo = new DemoCardInfo()
				{
					isDemoCard = true,
					demoMessageKind = DemoCardInfo.MessageKind.msgNone,
					demoAppId = AppInfo.ID.PuzzlesForKids,
					demoResourcePath = "zMoreApps"
				},
				scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
			});
		}

		// The SaveAnimals card is limited to the RU and UK interface languages. CurrentLanguage is
		// called once per comparison, so both calls are expected to return the same value.
		if(Language.CurrentLanguage() == LanguageCode.RU ||
			Language.CurrentLanguage() == LanguageCode.UK)
		{
			if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.SaveAnimalsFree))
			{
				list.Add(new StudyCardInfo
				{
					name = "APPNAME:SaveAnimals",
					resName = "zSaveAnimals",
					imageCopyright = new CopyrightInfo(),
					demoCardInfo = new DemoCardInfo()
					{
						isDemoCard = true,
						demoMessageKind = DemoCardInfo.MessageKind.msgNone,
						demoAppId = AppInfo.ID.SaveAnimalsFree,
						demoResourcePath = "zMoreApps"
					},
					scaleFactor = new UnityEngine.Vector3 { x = 0.0f, y = 0.08f, z = 0.77f }
				});
			}
		}

		// As with the puzzles card, only the ad check decides whether this card is added, whatever
		// the running app or build type.
		if(AdControl.IsAdEnabledForStudyCard(AppInfo.ID.LearnToRead))
		{
			list.Add(new StudyCardInfo
			{
				name = "APPNAME:LearnToRead",
				resName = "zLearnToRead",
				imageCopyright = new CopyrightInfo(),
				demoCardInfo = new DemoCardInfo()
				{
					isDemoCard = true,
					demoMessageKind = DemoCardInfo.MessageKind.msgNone,
					demoAppId = AppInfo.ID.LearnToRead,
					demoResourcePath = "zMoreApps"
				},
				scaleFactor = new UnityEngine.Vector3{x = 0.0f, y = 0.08f, z = 0.77f}
			});
		}

		// When no check passes, the result is an empty array, not null, so callers can iterate it
		// without a guard.
		return list.ToArray();
	}
}
