/*
 * Exercises the static TrackDatas store of zones and track pieces: reading the shipped text files,
 * saving and reloading them, failing on missing or bad text, lookups, and choosing the next and
 * the first zone. The constructor loads shipped data from the test binary folder. Saves and
 * failing loads point Application.dataPath at a fresh temporary folder, which Dispose deletes. The
 * constructor also resets the static mode flags and tutorial state, so no order or random mode
 * from an earlier test carries over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// TrackDatas, Application.dataPath and PlayerInfo hold static state: these tests run one at a time.
[Collection("TrackDatas")]
public class TrackDatasTests : IDisposable
{
    /// <summary>
    /// xUnit builds one instance per test, so each test gets its own GUID-named folder and never
    /// reads files another test saved.
    /// </summary>
    private readonly string assets = Path.Combine(Path.GetTempPath(), "assets-" + Guid.NewGuid());

    public TrackDatasTests()
    {
        // Each test starts as the game does: random mode, tutorial not completed, shipped data loaded.
        foreach (string mode in new[] { "FixEnvSetOrder", "EnvSetRandom" })
        {
            // Both private flags are cleared by reflection, because a fixed order or random set
            // left by an earlier test would change NextEnv and CalcFirstEnvType here.
            typeof(TrackDatas).GetField(mode, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        }
        PlayerInfo.Instance.tutorialCompleted = false;
        Application.dataPath = AppContext.BaseDirectory;
        TrackDatas.Load();
        // Only the empty folder is made, so a test that writes nothing meets missing files, and
        // the check that a refused save leaves no file can rely on an empty folder.
        Directory.CreateDirectory(Path.Combine(assets, "Resources", "Text"));
    }

    public void Dispose()
    {
        Directory.Delete(assets, true);
    }

    private string AssetFile(string name)
    {
        return Path.Combine(assets, "Resources", "Text", name + ".txt");
    }

    [Fact]
    public void LoadReadsTheShippedZonesAndPieces()
    {
        // These counts are those of the shipped data files, so they change whenever those files
        // do.
        Assert.Equal(4, TrackDatas.envsList.Count);
        Assert.Equal(57, TrackDatas.pieceDefinesMap.Count);
        // Forest's only following zone is Mine, which is why NextEnv from Forest gives
        // ZForestToMine until postEnvSets is replaced.
        Assert.Equal(new[] { EnvType.Mine }, TrackDatas.FindEnvData(EnvType.Forest).postEnvSets);
        PieceTypeDefine transition = TrackDatas.FindDefineByType(PieceType.ZForestToMine);
        // A transition piece stores the zone it leads into as EnvType and the zone it leaves as
        // LastEnvType.
        Assert.Equal(EnvType.Mine, transition.EnvType);
        Assert.Equal(EnvType.Forest, transition.LastEnvType);
    }

    [Fact]
    public void SavedDefaultsAreTheShippedFilesAndLoadBackFieldForField()
    {
        TrackDatas.SetDefaultEnvData();
        TrackDatas.SetDefaultTrackPieceTypeData();
        Application.dataPath = assets;
        Assert.True(TrackDatas.SaveEnvData());
        Assert.True(TrackDatas.SaveTrackPieceTypeData());
        foreach (string name in new[] { "EnvData", "TrackPieceTypeData" })
        {
            // Equal text shows that the code defaults and the save format together reproduce the
            // shipped files exactly.
            Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Text", name + ".txt")),
                File.ReadAllText(AssetFile(name)));
        }

        // One piece with lists and counts, which no default has.
        PieceTypeDefine junction = TrackDatas.FindDefineByType(PieceType.ZForestJunction);
        junction.PrePieces = new List<PieceType> { PieceType.ZForestStaight };
        junction.PostPieces = new List<PieceType> { PieceType.ZForestTurnLeft, PieceType.ZForestSlope };
        junction.CompoundPieceMinMiddleCount = 2;
        junction.CompoundPieceMaxMiddleCount = 5;
        TrackDatas.SaveTrackPieceTypeData();
        // Shallow copies are kept because the reload refills the static collections, and
        // Assert.Equivalent then compares the old and new entries member by member.
        List<EnvData> envs = new List<EnvData>(TrackDatas.envsList);
        Dictionary<PieceType, PieceTypeDefine> pieces = new Dictionary<PieceType, PieceTypeDefine>(TrackDatas.pieceDefinesMap);

        Assert.True(TrackDatas.LoadEnvData());
        Assert.True(TrackDatas.LoadTrackPieceTypeData());
        // With strict set, a member present on one side only also fails, so every saved field must
        // come back.
        Assert.Equivalent(envs, TrackDatas.envsList, strict: true);
        Assert.Equivalent(pieces, TrackDatas.pieceDefinesMap, strict: true);
    }

    [Fact]
    public void SaveRefusesAnEmptyCollection()
    {
        Application.dataPath = assets;
        TrackDatas.envsList.Clear();
        TrackDatas.pieceDefinesMap.Clear();
        // Nothing to write gives false, and the folder stays without any file, so a refused save
        // leaves no file behind.
        Assert.False(TrackDatas.SaveEnvData());
        Assert.False(TrackDatas.SaveTrackPieceTypeData());
        Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(AssetFile("EnvData"))));
    }

    [Theory]
    [InlineData(null, null)]
    [InlineData("not json", "{\"ZForestStaight\":")]
    [InlineData("[1]", "{\"NoSuchPiece\":\"{}\"}")]
    public void LoadFailsAndLeavesTheCollectionEmpty(string envText, string pieceText)
    {
        // With nulls no file is written and the loads meet missing files. The other cases give
        // text that is not JSON, JSON cut short, an array where zone data is read, and a key that
        // names no piece.
        if (envText != null)
        {
            File.WriteAllText(AssetFile("EnvData"), envText);
            File.WriteAllText(AssetFile("TrackPieceTypeData"), pieceText);
        }
        Application.dataPath = assets;
        Assert.False(TrackDatas.LoadEnvData());
        Assert.False(TrackDatas.LoadTrackPieceTypeData());
        // A failed load leaves the collection empty rather than keeping the data loaded in the
        // constructor.
        Assert.Empty(TrackDatas.envsList);
        Assert.Empty(TrackDatas.pieceDefinesMap);
    }

    [Fact]
    public void FindGivesTheLoadedEntryOrNull()
    {
        Assert.Equal(EnvType.Forest, TrackDatas.FindEnvData(EnvType.Forest).envType);
        // FindEnvData also accepts the zone as an int.
        Assert.Equal(EnvType.Snow, TrackDatas.FindEnvData((int) EnvType.Snow).envType);
        // A type with no loaded entry gives null rather than throwing.
        Assert.Null(TrackDatas.FindEnvData(EnvType.None));
        Assert.Equal(PieceType.Tutorial, TrackDatas.FindDefineByType(PieceType.Tutorial).pieceType);
        Assert.Null(TrackDatas.FindDefineByType(PieceType.ZMaxx));
    }

    [Fact]
    public void NextEnvPicksAFollowingZoneAndItsTransition()
    {
        EnvType next;
        Assert.Equal(PieceType.ZForestToMine, TrackDatas.NextEnv(EnvType.Forest, out next));
        Assert.Equal(EnvType.Mine, next);

        EnvType[] choices = { EnvType.Mine, EnvType.Rock, EnvType.Snow };
        TrackDatas.FindEnvData(EnvType.Forest).postEnvSets = new List<EnvType>(choices);
        HashSet<EnvType> seen = new HashSet<EnvType>();
        for (int i = 0; i < 60; ++i)
        {
            PieceType piece = TrackDatas.NextEnv(EnvType.Forest, out next);
            Assert.Contains(next, choices);
            // The transition piece's name is built from the zone left and the zone entered.
            Assert.Equal("ZForestTo" + next, piece.ToString());
            seen.Add(next);
        }
        // If each draw were uniform, the chance of missing one of three zones in 60 draws is about
        // 3·(2/3)^60, below one in ten billion.
        Assert.Equal(choices.Length, seen.Count);
    }

    [Fact]
    public void FixedOrderWalksTheOrderAndRestartGoesBackToItsStart()
    {
        TrackDatas.SetEnvSetOrder(new[] { EnvType.Mine, EnvType.Rock, EnvType.Snow });
        EnvType next;
        Assert.Equal(PieceType.ZForestToMine, TrackDatas.NextEnv(EnvType.Forest, out next));
        Assert.Equal(EnvType.Mine, next);
        Assert.Equal(PieceType.ZMineToRock, TrackDatas.NextEnv(EnvType.Mine, out next));
        Assert.Equal(EnvType.Rock, next);

        TrackDatas.Restart();
        // Restart puts the walk back at the order's first entry, so from Rock the next zone is
        // Mine, not Snow.
        Assert.Equal(PieceType.ZRockToMine, TrackDatas.NextEnv(EnvType.Rock, out next));
        Assert.Equal(EnvType.Mine, next);

        // The game starts in the first entry; the walk goes on past the end of the order.
        PlayerInfo.Instance.tutorialCompleted = true;
        TrackDatas.Restart();
        EnvType zone = TrackDatas.CalcFirstEnvType;
        // The first zone, Mine, uses up the order's first entry. The walk then goes Mine to Rock
        // to Snow, and after the last entry starts again at Mine and Rock.
        foreach (EnvType expected in new[] { EnvType.Rock, EnvType.Snow, EnvType.Mine, EnvType.Rock })
        {
            Assert.Equal("Z" + zone + "To" + expected, TrackDatas.NextEnv(zone, out zone).ToString());
        }
    }

    [Fact]
    public void FirstZoneComesFromTutorialThenFixedOrderThenRandomSetElseTheStoredValue()
    {
        PlayerInfo.Instance.tutorialCompleted = true;
        TrackDatas.CalcFirstEnvType = EnvType.Snow;
        Assert.Equal(EnvType.Snow, TrackDatas.CalcFirstEnvType);

        TrackDatas.SetEnvSetOrder(new[] { EnvType.Rock, EnvType.Mine });
        PlayerInfo.Instance.tutorialCompleted = false;
        // An unfinished tutorial wins over the fixed order, and the run starts in Forest.
        Assert.Equal(EnvType.Forest, TrackDatas.CalcFirstEnvType);

        PlayerInfo.Instance.tutorialCompleted = true;
        Assert.Equal(EnvType.Rock, TrackDatas.CalcFirstEnvType);

        TrackDatas.SetRandomEnvSet(new[] { EnvType.Mine, EnvType.Snow });
        // After SetRandomEnvSet the first zone is one of its entries, no longer the Rock of the
        // order set before.
        Assert.Contains(TrackDatas.CalcFirstEnvType, new[] { EnvType.Mine, EnvType.Snow });
    }
}
