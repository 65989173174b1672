/*
 * Holds, as static state shared by all callers, a list of environment settings and a table of
 * piece definitions keyed by PieceType, and chooses which environment follows the current one.
 * Load fills both from JSON text assets through MiniJSON. The SetDefault methods fill them from
 * hard-coded values instead, and the Save methods write them back as JSON under the Resources/Text
 * folder. NextEnv picks the next environment in one of two ways: by walking a fixed order set
 * through SetEnvSetOrder, or by drawing from the current environment's postEnvSets. It returns the
 * transition piece whose name it builds from both environments. CalcFirstEnvType picks the
 * starting environment from the same mode flags, and Restart rewinds the fixed order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSONs;

/// <summary>
/// Every member is static, so the list, the map and the environment-order cursor exist once for the
/// whole program. They keep their contents until Load, the SetDefault methods, Restart or the
/// Set...EnvSet methods change them.
/// </summary>
public class TrackDatas{
    /// <summary>
    /// Start environment that CalcFirstEnvType returns when none of its three branches applies. The
    /// getter writes into this field in the tutorial, fixed-order and random branches. After one of
    /// those runs, the field holds that result rather than Forest until the setter or another
    /// branch replaces it.
    /// </summary>
    public static EnvType firstEnvType = EnvType.Forest;

    /// <summary>
    /// Environment settings, one EnvData per entry. LoadEnvData and SetDefaultEnvData clear and
    /// refill it, creating it first if it is null; it stays null until one of them runs.
    /// FindEnvData searches it in order and returns the first entry whose envType matches, so a
    /// later duplicate envType is never found.
    /// </summary>
    public static List<EnvData> envsList;
    /// <summary>
    /// Piece definitions keyed by PieceType. LoadTrackPieceTypeData and
    /// SetDefaultTrackPieceTypeData clear and refill it, both through Dictionary.Add, which throws
    /// on a repeated key. FindDefineByType returns null for a type that has no entry.
    /// </summary>
    public static Dictionary<PieceType, PieceTypeDefine> pieceDefinesMap;

    /// <summary>
    /// When true, NextEnv takes environments from EnvSetOrder in turn and CalcFirstEnvType starts
    /// at EnvSetOrder[0]. It is set only by SetEnvSetOrder and cleared only by SetRandomEnvSet.
    /// </summary>
    private static bool FixEnvSetOrder = false;
    
    /// <summary>
    /// When true, CalcFirstEnvType draws the start environment from EnvRandomType. NextEnv does not
    /// read this flag: whenever FixEnvSetOrder is false it uses the postEnvSets path, whatever this
    /// flag holds. Only SetRandomEnvSet sets it, and SetEnvSetOrder clears it.
    /// </summary>
    private static bool EnvSetRandom = false;

    /// <summary>
    /// This is the position of the next entry NextEnv reads from EnvSetOrder. It goes up and wraps
    /// to 0 at the end. Restart and SetEnvSetOrder put it back to 0.
    /// </summary>
    private static int EnvSetIndex = 0;

    /// <summary>
    /// Fixed environment order, stored as EnvType values cast to int. NextEnv turns each entry back
    /// into an environment through FindEnvData(int), so each value must match the envType of some
    /// envsList entry. It is read only while FixEnvSetOrder is true, and it needs at least one
    /// entry then, because NextEnv indexes it and takes the cursor modulo its Length.
    /// SetEnvSetOrder replaces it with a fresh array.
    /// </summary>
    private static int[] EnvSetOrder = {0,1,2,1,0};

    /// <summary>
    /// Candidate start environments, as EnvType values cast to int. It is null until
    /// SetRandomEnvSet fills it. CalcFirstEnvType reads it only while EnvSetRandom is true, which
    /// that same call sets, and picks one entry with equal chance, so the array must not be empty
    /// then.
    /// </summary>
    private static int[] EnvRandomType;

    /// <summary>
    /// Fills both tables from their text assets, environment settings first and then piece
    /// definitions; neither load depends on the other. Both bool results are dropped, so a caller
    /// that needs to detect a failed load must call LoadEnvData or LoadTrackPieceTypeData directly.
    /// After a failure the list or map is empty or holds only the entries read before the error.
    /// </summary>
    public static void Load()
    {
        LoadEnvData();
        LoadTrackPieceTypeData();
    }

    /// <summary>
    /// Rewinds the fixed-order cursor so the next NextEnv call in fixed mode reads EnvSetOrder from
    /// its first entry again. The mode flags, EnvSetOrder and EnvRandomType stay as they are.
    /// </summary>
    public static void Restart()
    {
        EnvSetIndex = 0;
    }

    /// <summary>
    /// Writes envsList as a JSON array with one element per EnvData, taken from each item's ToJson
    /// result in list order. LoadEnvData reads the same asset as Text/EnvData and casts each
    /// element to string before passing it to EnvData.Load. A save-and-load cycle therefore works
    /// only if ToJson yields a string that Load accepts. Returns false without touching the file
    /// when the list is null or empty. I/O exceptions are not caught and reach the caller.
    /// </summary>
    public static bool SaveEnvData()
    {
        if (envsList == null || envsList.Count <= 0)
        {
            return false;
        }

        List<object> all = new List<object>();
        for (int i = 0; i < envsList.Count; ++i)
        {
            all.Add(envsList[i].ToJson());
        }
        // Serialization runs before any delete, so a throw here leaves an existing file as it was.
        string convertString = Json.Serialize(all);

        // When running in the Unity editor, Application.dataPath is the project's Assets folder,
        // so this targets the Resources/Text folder that Resources.Load reads by the name
        // Text/EnvData.
        string filepath = Application.dataPath + "/Resources/Text/EnvData.txt";
        
        // File.WriteAllText also replaces an existing file on its own; the delete removes it
        // beforehand.
        if(File.Exists(filepath))
            File.Delete(filepath);
        
        File.WriteAllText(filepath, convertString);
        
        return true;
    }

    /// <summary>
    /// Rebuilds envsList from the Text/EnvData text asset, which must hold a JSON array of strings.
    /// Each string goes to the Load of a new EnvData, and the results are appended in array order.
    /// Returns false when the asset is missing or empty, when the top level is not a non-empty
    /// array, or when any element fails; returns true once every element has loaded.
    /// </summary>
    public static bool LoadEnvData()
    {
        if (envsList == null)
        {
            envsList = new List<EnvData>();
        }

        // The list is cleared before the asset is read, so every false return leaves it empty or
        // partly filled rather than holding the previous data.
        envsList.Clear();

        string filepath = "Text/EnvData";
        TextAsset bindata = Resources.Load(filepath, typeof(TextAsset)) as TextAsset;
        if (bindata == null || string.IsNullOrEmpty(bindata.text))
        {
            return false;
        }
        
        // The as-cast gives null when the top level is not an array, for example a JSON object,
        // and that case returns false below.
        IList<object> all = Json.Deserialize(bindata.text) as IList<object>;
        if (all == null || all.Count <= 0)
        {
            return false;
        }

        // The catch turns any exception into false, such as an InvalidCastException from an
        // element that is not a string or an error thrown by EnvData.Load. Items added before the
        // failing element stay in envsList.
        try
        {
            for (int i = 0; i < all.Count; ++i)
            {
                EnvData item = new EnvData();
                item.Load((string)all[i]);
                envsList.Add(item);
            }
        }
        catch
        {
            return false;
        }
     
        return true;
    }
    
    /// <summary>
    /// Replaces envsList with four hard-coded environments. Each has minLength 20000 and maxLength
    /// 30000 and names one successor in postEnvSets: Mine goes to Rock, Rock to Forest, Forest to
    /// Mine and Snow to Mine. Only Forest and Snow have allowTurn set. No entry lists Snow as a
    /// successor, so with these values NextEnv's postEnvSets path never moves into Snow. Snow is
    /// reached only as a start environment or through a fixed order.
    /// </summary>
    public static void SetDefaultEnvData()
    {
        if (envsList == null)
        {
            envsList = new List<EnvData>();
        }

        envsList.Clear();

        Debug.Log("SetDefaultEnvData");

        EnvData item0 = new EnvData();
        item0.envType = EnvType.Mine;
        item0.allowTurn = false;
        item0.minLength = 20000;
        item0.maxLength = 30000;
        // Every postEnvSets list here holds one entry, so in NextEnv Random.Range(0, 1) always
        // gives index 0 and the successor never varies. From Mine, for example, NextEnv builds the
        // name ZMineToRock, which matches an entry in the default piece table.
        item0.postEnvSets = new List<EnvType>{ EnvType.Rock };
        envsList.Add(item0);
        
        EnvData item1 = new EnvData();
        item1.envType = EnvType.Rock;
        item1.allowTurn = false;
        item1.minLength = 20000;
        item1.maxLength = 30000;
        item1.postEnvSets = new List<EnvType> { EnvType.Forest };
        envsList.Add(item1);
        
        EnvData item2 = new EnvData();
        item2.envType = EnvType.Forest;
        item2.allowTurn = true;
        item2.minLength = 20000;
        item2.maxLength = 30000;
        item2.postEnvSets = new List<EnvType> { EnvType.Mine };
        envsList.Add(item2);

        EnvData item3 = new EnvData();
        item3.envType = EnvType.Snow;
        item3.allowTurn = true;
        item3.minLength = 20000;
        item3.maxLength = 30000;
        item3.postEnvSets = new List<EnvType> { EnvType.Mine };
        envsList.Add(item3);
    }

    /// <summary>
    /// Replaces pieceDefinesMap with 57 hard-coded definitions. Each of Forest, Mine, Rock and Snow
    /// gets an intro piece, eight ordinary pieces, three transitions and a jetpack/landing pair,
    /// and one Tutorial piece is added. In every entry CompoundPieceMiddleType and
    /// CompoundPieceEndType are PieceType.ZMaxx, both compound counts are 0, and PrePieces and
    /// PostPieces are null. Each key equals the entry's own pieceType.
    /// </summary>
    public static void SetDefaultTrackPieceTypeData()
    {
        if (pieceDefinesMap == null)
        {
            pieceDefinesMap = new Dictionary<PieceType, PieceTypeDefine>();
        }

        // Clearing first lets this run again, or run after LoadTrackPieceTypeData, without Add
        // meeting keys that are already present.
        pieceDefinesMap.Clear();

        Debug.Log("SetDefaultTrackPieceTypeData");
        // The four intro pieces come first, one per environment. Each has category Intro, isNormal
        // false and probability 1, with EnvType and LastEnvType both set to the piece's own
        // environment.
        var item0 = new PieceTypeDefine(); 
        item0.pieceType = PieceType.ZForesetFlatIntro;
    item0.EnvType = EnvType.Forest;
    item0.LastEnvType = EnvType.Forest;
    item0.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryIntro;
    item0.isNormal = false;
    item0.IsSquare = false;
    item0.IsJunction = false;
    item0.IsTurnLeft = false;
    item0.IsTurnRight = false;
    item0.IsSlope = false;
    item0.AfterJunctionPiece = PieceType.ZMaxx;
    item0.CompoundPieceMiddleType = PieceType.ZMaxx;
    item0.CompoundPieceEndType = PieceType.ZMaxx;
    item0.CompoundPieceMinMiddleCount = 0;
    item0.CompoundPieceMaxMiddleCount = 0;
    item0.PrePieces = null;
    item0.PostPieces = null;
    item0.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForesetFlatIntro, item0);
        var item1 = new PieceTypeDefine(); 
        item1.pieceType = PieceType.ZMineFlatIntro;
    item1.EnvType = EnvType.Mine;
    item1.LastEnvType = EnvType.Mine;
    item1.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryIntro;
    item1.isNormal = false;
    item1.IsSquare = false;
    item1.IsJunction = false;
    item1.IsTurnLeft = false;
    item1.IsTurnRight = false;
    item1.IsSlope = false;
    item1.AfterJunctionPiece = PieceType.ZMaxx;
    item1.CompoundPieceMiddleType = PieceType.ZMaxx;
    item1.CompoundPieceEndType = PieceType.ZMaxx;
    item1.CompoundPieceMinMiddleCount = 0;
    item1.CompoundPieceMaxMiddleCount = 0;
    item1.PrePieces = null;
    item1.PostPieces = null;
    item1.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineFlatIntro, item1);
        var item2 = new PieceTypeDefine(); 
        item2.pieceType = PieceType.ZRockFlatIntro;
    item2.EnvType = EnvType.Rock;
    item2.LastEnvType = EnvType.Rock;
    item2.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryIntro;
    item2.isNormal = false;
    item2.IsSquare = false;
    item2.IsJunction = false;
    item2.IsTurnLeft = false;
    item2.IsTurnRight = false;
    item2.IsSlope = false;
    item2.AfterJunctionPiece = PieceType.ZMaxx;
    item2.CompoundPieceMiddleType = PieceType.ZMaxx;
    item2.CompoundPieceEndType = PieceType.ZMaxx;
    item2.CompoundPieceMinMiddleCount = 0;
    item2.CompoundPieceMaxMiddleCount = 0;
    item2.PrePieces = null;
    item2.PostPieces = null;
    item2.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockFlatIntro, item2);
        var item3 = new PieceTypeDefine(); 
        item3.pieceType = PieceType.ZSnowFlatIntro;
    item3.EnvType = EnvType.Snow;
    item3.LastEnvType = EnvType.Snow;
    item3.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryIntro;
    item3.isNormal = false;
    item3.IsSquare = false;
    item3.IsJunction = false;
    item3.IsTurnLeft = false;
    item3.IsTurnRight = false;
    item3.IsSlope = false;
    item3.AfterJunctionPiece = PieceType.ZMaxx;
    item3.CompoundPieceMiddleType = PieceType.ZMaxx;
    item3.CompoundPieceEndType = PieceType.ZMaxx;
    item3.CompoundPieceMinMiddleCount = 0;
    item3.CompoundPieceMaxMiddleCount = 0;
    item3.PrePieces = null;
    item3.PostPieces = null;
    item3.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowFlatIntro, item3);
        // Forest ordinary pieces start here. Each ordinary piece has category Normal and isNormal
        // true, and each sets exactly one of IsTurnLeft, IsTurnRight, IsJunction or IsSlope,
        // except the straight, which sets none. The Forest straight has probability 12, and every
        // other entry in this table has 1.
        var item4 = new PieceTypeDefine(); 
        item4.pieceType = PieceType.ZForestStaight;
    item4.EnvType = EnvType.Forest;
    item4.LastEnvType = EnvType.Forest;
    item4.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item4.isNormal = true;
    item4.IsSquare = false;
    item4.IsJunction = false;
    item4.IsTurnLeft = false;
    item4.IsTurnRight = false;
    item4.IsSlope = false;
    item4.AfterJunctionPiece = PieceType.ZMaxx;
    item4.CompoundPieceMiddleType = PieceType.ZMaxx;
    item4.CompoundPieceEndType = PieceType.ZMaxx;
    item4.CompoundPieceMinMiddleCount = 0;
    item4.CompoundPieceMaxMiddleCount = 0;
    item4.PrePieces = null;
    item4.PostPieces = null;
    item4.probability = 12;
    pieceDefinesMap.Add(PieceType.ZForestStaight, item4);
        var item5 = new PieceTypeDefine(); 
        item5.pieceType = PieceType.ZForestTurnLeft;
    item5.EnvType = EnvType.Forest;
    item5.LastEnvType = EnvType.Forest;
    item5.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item5.isNormal = true;
    item5.IsSquare = false;
    item5.IsJunction = false;
    item5.IsTurnLeft = true;
    item5.IsTurnRight = false;
    item5.IsSlope = false;
    item5.AfterJunctionPiece = PieceType.ZMaxx;
    item5.CompoundPieceMiddleType = PieceType.ZMaxx;
    item5.CompoundPieceEndType = PieceType.ZMaxx;
    item5.CompoundPieceMinMiddleCount = 0;
    item5.CompoundPieceMaxMiddleCount = 0;
    item5.PrePieces = null;
    item5.PostPieces = null;
    item5.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestTurnLeft, item5);
        var item6 = new PieceTypeDefine(); 
        item6.pieceType = PieceType.ZForestTurnRight;
    item6.EnvType = EnvType.Forest;
    item6.LastEnvType = EnvType.Forest;
    item6.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item6.isNormal = true;
    item6.IsSquare = false;
    item6.IsJunction = false;
    item6.IsTurnLeft = false;
    item6.IsTurnRight = true;
    item6.IsSlope = false;
    item6.AfterJunctionPiece = PieceType.ZMaxx;
    item6.CompoundPieceMiddleType = PieceType.ZMaxx;
    item6.CompoundPieceEndType = PieceType.ZMaxx;
    item6.CompoundPieceMinMiddleCount = 0;
    item6.CompoundPieceMaxMiddleCount = 0;
    item6.PrePieces = null;
    item6.PostPieces = null;
    item6.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestTurnRight, item6);
        // Junction entries are the only ones whose AfterJunctionPiece is not ZMaxx. Each names the
        // straight piece of its own environment, here ZForestStaight, and the same holds for the
        // square junctions and for the Mine, Rock and Snow junctions below.
        var item7 = new PieceTypeDefine(); 
        item7.pieceType = PieceType.ZForestJunction;
    item7.EnvType = EnvType.Forest;
    item7.LastEnvType = EnvType.Forest;
    item7.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item7.isNormal = true;
    item7.IsSquare = false;
    item7.IsJunction = true;
    item7.IsTurnLeft = false;
    item7.IsTurnRight = false;
    item7.IsSlope = false;
    item7.AfterJunctionPiece = PieceType.ZForestStaight;
    item7.CompoundPieceMiddleType = PieceType.ZMaxx;
    item7.CompoundPieceEndType = PieceType.ZMaxx;
    item7.CompoundPieceMinMiddleCount = 0;
    item7.CompoundPieceMaxMiddleCount = 0;
    item7.PrePieces = null;
    item7.PostPieces = null;
    item7.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestJunction, item7);
        // Square variants set IsSquare together with their turn or junction flag, so a turn flag
        // alone does not separate square turns from plain ones.
        var item8 = new PieceTypeDefine(); 
        item8.pieceType = PieceType.ZForestSquareTurnLeft;
    item8.EnvType = EnvType.Forest;
    item8.LastEnvType = EnvType.Forest;
    item8.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item8.isNormal = true;
    item8.IsSquare = true;
    item8.IsJunction = false;
    item8.IsTurnLeft = true;
    item8.IsTurnRight = false;
    item8.IsSlope = false;
    item8.AfterJunctionPiece = PieceType.ZMaxx;
    item8.CompoundPieceMiddleType = PieceType.ZMaxx;
    item8.CompoundPieceEndType = PieceType.ZMaxx;
    item8.CompoundPieceMinMiddleCount = 0;
    item8.CompoundPieceMaxMiddleCount = 0;
    item8.PrePieces = null;
    item8.PostPieces = null;
    item8.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestSquareTurnLeft, item8);
        var item9 = new PieceTypeDefine(); 
        item9.pieceType = PieceType.ZForestSquareTurnRight;
    item9.EnvType = EnvType.Forest;
    item9.LastEnvType = EnvType.Forest;
    item9.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item9.isNormal = true;
    item9.IsSquare = true;
    item9.IsJunction = false;
    item9.IsTurnLeft = false;
    item9.IsTurnRight = true;
    item9.IsSlope = false;
    item9.AfterJunctionPiece = PieceType.ZMaxx;
    item9.CompoundPieceMiddleType = PieceType.ZMaxx;
    item9.CompoundPieceEndType = PieceType.ZMaxx;
    item9.CompoundPieceMinMiddleCount = 0;
    item9.CompoundPieceMaxMiddleCount = 0;
    item9.PrePieces = null;
    item9.PostPieces = null;
    item9.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestSquareTurnRight, item9);
        var item10 = new PieceTypeDefine(); 
        item10.pieceType = PieceType.ZForestSquareJunction;
    item10.EnvType = EnvType.Forest;
    item10.LastEnvType = EnvType.Forest;
    item10.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item10.isNormal = true;
    item10.IsSquare = true;
    item10.IsJunction = true;
    item10.IsTurnLeft = false;
    item10.IsTurnRight = false;
    item10.IsSlope = false;
    item10.AfterJunctionPiece = PieceType.ZForestStaight;
    item10.CompoundPieceMiddleType = PieceType.ZMaxx;
    item10.CompoundPieceEndType = PieceType.ZMaxx;
    item10.CompoundPieceMinMiddleCount = 0;
    item10.CompoundPieceMaxMiddleCount = 0;
    item10.PrePieces = null;
    item10.PostPieces = null;
    item10.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestSquareJunction, item10);
        var item11 = new PieceTypeDefine(); 
        item11.pieceType = PieceType.ZForestSlope;
    item11.EnvType = EnvType.Forest;
    item11.LastEnvType = EnvType.Forest;
    item11.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item11.isNormal = true;
    item11.IsSquare = false;
    item11.IsJunction = false;
    item11.IsTurnLeft = false;
    item11.IsTurnRight = false;
    item11.IsSlope = true;
    item11.AfterJunctionPiece = PieceType.ZMaxx;
    item11.CompoundPieceMiddleType = PieceType.ZMaxx;
    item11.CompoundPieceEndType = PieceType.ZMaxx;
    item11.CompoundPieceMinMiddleCount = 0;
    item11.CompoundPieceMaxMiddleCount = 0;
    item11.PrePieces = null;
    item11.PostPieces = null;
    item11.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestSlope, item11);
        // Transition entries use EnvType for the environment entered and LastEnvType for the one
        // left, with category kTrackPieceCategoryEnvironmentEndToStart and isNormal true. Their
        // keys follow the Z<from>To<to> pattern that NextEnv builds. Every ordered pair of two
        // different environments among the four has an entry: three per environment, twelve in
        // all.
        var item12 = new PieceTypeDefine(); 
        item12.pieceType = PieceType.ZForestToMine;
    item12.EnvType = EnvType.Mine;
    item12.LastEnvType = EnvType.Forest;
    item12.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item12.isNormal = true;
    item12.IsSquare = false;
    item12.IsJunction = false;
    item12.IsTurnLeft = false;
    item12.IsTurnRight = false;
    item12.IsSlope = false;
    item12.AfterJunctionPiece = PieceType.ZMaxx;
    item12.CompoundPieceMiddleType = PieceType.ZMaxx;
    item12.CompoundPieceEndType = PieceType.ZMaxx;
    item12.CompoundPieceMinMiddleCount = 0;
    item12.CompoundPieceMaxMiddleCount = 0;
    item12.PrePieces = null;
    item12.PostPieces = null;
    item12.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestToMine, item12);
        var item13 = new PieceTypeDefine(); 
        item13.pieceType = PieceType.ZForestToRock;
    item13.EnvType = EnvType.Rock;
    item13.LastEnvType = EnvType.Forest;
    item13.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item13.isNormal = true;
    item13.IsSquare = false;
    item13.IsJunction = false;
    item13.IsTurnLeft = false;
    item13.IsTurnRight = false;
    item13.IsSlope = false;
    item13.AfterJunctionPiece = PieceType.ZMaxx;
    item13.CompoundPieceMiddleType = PieceType.ZMaxx;
    item13.CompoundPieceEndType = PieceType.ZMaxx;
    item13.CompoundPieceMinMiddleCount = 0;
    item13.CompoundPieceMaxMiddleCount = 0;
    item13.PrePieces = null;
    item13.PostPieces = null;
    item13.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestToRock, item13);
        var item14 = new PieceTypeDefine(); 
        item14.pieceType = PieceType.ZForestToSnow;
    item14.EnvType = EnvType.Snow;
    item14.LastEnvType = EnvType.Forest;
    item14.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item14.isNormal = true;
    item14.IsSquare = false;
    item14.IsJunction = false;
    item14.IsTurnLeft = false;
    item14.IsTurnRight = false;
    item14.IsSlope = false;
    item14.AfterJunctionPiece = PieceType.ZMaxx;
    item14.CompoundPieceMiddleType = PieceType.ZMaxx;
    item14.CompoundPieceEndType = PieceType.ZMaxx;
    item14.CompoundPieceMinMiddleCount = 0;
    item14.CompoundPieceMaxMiddleCount = 0;
    item14.PrePieces = null;
    item14.PostPieces = null;
    item14.probability = 1;
    pieceDefinesMap.Add(PieceType.ZForestToSnow, item14);
        // Each environment has a jetpack piece and a landing piece, with categories
        // kTrackPieceCategoryJetpack and kTrackPieceCategoryJetpackLanding. Like the intro pieces,
        // both have isNormal false.
        var item15 = new PieceTypeDefine(); 
        item15.pieceType = PieceType.ForestJetpack;
    item15.EnvType = EnvType.Forest;
    item15.LastEnvType = EnvType.Forest;
    item15.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpack;
    item15.isNormal = false;
    item15.IsSquare = false;
    item15.IsJunction = false;
    item15.IsTurnLeft = false;
    item15.IsTurnRight = false;
    item15.IsSlope = false;
    item15.AfterJunctionPiece = PieceType.ZMaxx;
    item15.CompoundPieceMiddleType = PieceType.ZMaxx;
    item15.CompoundPieceEndType = PieceType.ZMaxx;
    item15.CompoundPieceMinMiddleCount = 0;
    item15.CompoundPieceMaxMiddleCount = 0;
    item15.PrePieces = null;
    item15.PostPieces = null;
    item15.probability = 1;
    pieceDefinesMap.Add(PieceType.ForestJetpack, item15);
        var item16 = new PieceTypeDefine(); 
        item16.pieceType = PieceType.ForestJetpackLanding;
    item16.EnvType = EnvType.Forest;
    item16.LastEnvType = EnvType.Forest;
    item16.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpackLanding;
    item16.isNormal = false;
    item16.IsSquare = false;
    item16.IsJunction = false;
    item16.IsTurnLeft = false;
    item16.IsTurnRight = false;
    item16.IsSlope = false;
    item16.AfterJunctionPiece = PieceType.ZMaxx;
    item16.CompoundPieceMiddleType = PieceType.ZMaxx;
    item16.CompoundPieceEndType = PieceType.ZMaxx;
    item16.CompoundPieceMinMiddleCount = 0;
    item16.CompoundPieceMaxMiddleCount = 0;
    item16.PrePieces = null;
    item16.PostPieces = null;
    item16.probability = 1;
    pieceDefinesMap.Add(PieceType.ForestJetpackLanding, item16);
        // The Mine, Rock and Snow blocks repeat the Forest layout in the same order: straight, two
        // turns, junction, two square turns, square junction, slope, three transitions, then the
        // jetpack pair.
        var item17 = new PieceTypeDefine(); 
        item17.pieceType = PieceType.ZMineStaight;
    item17.EnvType = EnvType.Mine;
    item17.LastEnvType = EnvType.Mine;
    item17.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item17.isNormal = true;
    item17.IsSquare = false;
    item17.IsJunction = false;
    item17.IsTurnLeft = false;
    item17.IsTurnRight = false;
    item17.IsSlope = false;
    item17.AfterJunctionPiece = PieceType.ZMaxx;
    item17.CompoundPieceMiddleType = PieceType.ZMaxx;
    item17.CompoundPieceEndType = PieceType.ZMaxx;
    item17.CompoundPieceMinMiddleCount = 0;
    item17.CompoundPieceMaxMiddleCount = 0;
    item17.PrePieces = null;
    item17.PostPieces = null;
    item17.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineStaight, item17);
        var item18 = new PieceTypeDefine(); 
        item18.pieceType = PieceType.ZMineTurnLeft;
    item18.EnvType = EnvType.Mine;
    item18.LastEnvType = EnvType.Mine;
    item18.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item18.isNormal = true;
    item18.IsSquare = false;
    item18.IsJunction = false;
    item18.IsTurnLeft = true;
    item18.IsTurnRight = false;
    item18.IsSlope = false;
    item18.AfterJunctionPiece = PieceType.ZMaxx;
    item18.CompoundPieceMiddleType = PieceType.ZMaxx;
    item18.CompoundPieceEndType = PieceType.ZMaxx;
    item18.CompoundPieceMinMiddleCount = 0;
    item18.CompoundPieceMaxMiddleCount = 0;
    item18.PrePieces = null;
    item18.PostPieces = null;
    item18.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineTurnLeft, item18);
        var item19 = new PieceTypeDefine(); 
        item19.pieceType = PieceType.ZMineTurnRight;
    item19.EnvType = EnvType.Mine;
    item19.LastEnvType = EnvType.Mine;
    item19.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item19.isNormal = true;
    item19.IsSquare = false;
    item19.IsJunction = false;
    item19.IsTurnLeft = false;
    item19.IsTurnRight = true;
    item19.IsSlope = false;
    item19.AfterJunctionPiece = PieceType.ZMaxx;
    item19.CompoundPieceMiddleType = PieceType.ZMaxx;
    item19.CompoundPieceEndType = PieceType.ZMaxx;
    item19.CompoundPieceMinMiddleCount = 0;
    item19.CompoundPieceMaxMiddleCount = 0;
    item19.PrePieces = null;
    item19.PostPieces = null;
    item19.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineTurnRight, item19);
        var item20 = new PieceTypeDefine(); 
        item20.pieceType = PieceType.ZMineJunction;
    item20.EnvType = EnvType.Mine;
    item20.LastEnvType = EnvType.Mine;
    item20.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item20.isNormal = true;
    item20.IsSquare = false;
    item20.IsJunction = true;
    item20.IsTurnLeft = false;
    item20.IsTurnRight = false;
    item20.IsSlope = false;
    item20.AfterJunctionPiece = PieceType.ZMineStaight;
    item20.CompoundPieceMiddleType = PieceType.ZMaxx;
    item20.CompoundPieceEndType = PieceType.ZMaxx;
    item20.CompoundPieceMinMiddleCount = 0;
    item20.CompoundPieceMaxMiddleCount = 0;
    item20.PrePieces = null;
    item20.PostPieces = null;
    item20.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineJunction, item20);
        var item21 = new PieceTypeDefine(); 
        item21.pieceType = PieceType.ZMineSquareTurnLeft;
    item21.EnvType = EnvType.Mine;
    item21.LastEnvType = EnvType.Mine;
    item21.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item21.isNormal = true;
    item21.IsSquare = true;
    item21.IsJunction = false;
    item21.IsTurnLeft = true;
    item21.IsTurnRight = false;
    item21.IsSlope = false;
    item21.AfterJunctionPiece = PieceType.ZMaxx;
    item21.CompoundPieceMiddleType = PieceType.ZMaxx;
    item21.CompoundPieceEndType = PieceType.ZMaxx;
    item21.CompoundPieceMinMiddleCount = 0;
    item21.CompoundPieceMaxMiddleCount = 0;
    item21.PrePieces = null;
    item21.PostPieces = null;
    item21.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineSquareTurnLeft, item21);
        var item22 = new PieceTypeDefine(); 
        item22.pieceType = PieceType.ZMineSquareTurnRight;
    item22.EnvType = EnvType.Mine;
    item22.LastEnvType = EnvType.Mine;
    item22.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item22.isNormal = true;
    item22.IsSquare = true;
    item22.IsJunction = false;
    item22.IsTurnLeft = false;
    item22.IsTurnRight = true;
    item22.IsSlope = false;
    item22.AfterJunctionPiece = PieceType.ZMaxx;
    item22.CompoundPieceMiddleType = PieceType.ZMaxx;
    item22.CompoundPieceEndType = PieceType.ZMaxx;
    item22.CompoundPieceMinMiddleCount = 0;
    item22.CompoundPieceMaxMiddleCount = 0;
    item22.PrePieces = null;
    item22.PostPieces = null;
    item22.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineSquareTurnRight, item22);
        var item23 = new PieceTypeDefine(); 
        item23.pieceType = PieceType.ZMineSquareJunction;
    item23.EnvType = EnvType.Mine;
    item23.LastEnvType = EnvType.Mine;
    item23.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item23.isNormal = true;
    item23.IsSquare = true;
    item23.IsJunction = true;
    item23.IsTurnLeft = false;
    item23.IsTurnRight = false;
    item23.IsSlope = false;
    item23.AfterJunctionPiece = PieceType.ZMineStaight;
    item23.CompoundPieceMiddleType = PieceType.ZMaxx;
    item23.CompoundPieceEndType = PieceType.ZMaxx;
    item23.CompoundPieceMinMiddleCount = 0;
    item23.CompoundPieceMaxMiddleCount = 0;
    item23.PrePieces = null;
    item23.PostPieces = null;
    item23.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineSquareJunction, item23);
        var item24 = new PieceTypeDefine(); 
        item24.pieceType = PieceType.ZMineSlope;
    item24.EnvType = EnvType.Mine;
    item24.LastEnvType = EnvType.Mine;
    item24.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item24.isNormal = true;
    item24.IsSquare = false;
    item24.IsJunction = false;
    item24.IsTurnLeft = false;
    item24.IsTurnRight = false;
    item24.IsSlope = true;
    item24.AfterJunctionPiece = PieceType.ZMaxx;
    item24.CompoundPieceMiddleType = PieceType.ZMaxx;
    item24.CompoundPieceEndType = PieceType.ZMaxx;
    item24.CompoundPieceMinMiddleCount = 0;
    item24.CompoundPieceMaxMiddleCount = 0;
    item24.PrePieces = null;
    item24.PostPieces = null;
    item24.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineSlope, item24);
        var item25 = new PieceTypeDefine(); 
        item25.pieceType = PieceType.ZMineToForest;
    item25.EnvType = EnvType.Forest;
    item25.LastEnvType = EnvType.Mine;
    item25.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item25.isNormal = true;
    item25.IsSquare = false;
    item25.IsJunction = false;
    item25.IsTurnLeft = false;
    item25.IsTurnRight = false;
    item25.IsSlope = false;
    item25.AfterJunctionPiece = PieceType.ZMaxx;
    item25.CompoundPieceMiddleType = PieceType.ZMaxx;
    item25.CompoundPieceEndType = PieceType.ZMaxx;
    item25.CompoundPieceMinMiddleCount = 0;
    item25.CompoundPieceMaxMiddleCount = 0;
    item25.PrePieces = null;
    item25.PostPieces = null;
    item25.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineToForest, item25);
        var item26 = new PieceTypeDefine(); 
        item26.pieceType = PieceType.ZMineToRock;
    item26.EnvType = EnvType.Rock;
    item26.LastEnvType = EnvType.Mine;
    item26.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item26.isNormal = true;
    item26.IsSquare = false;
    item26.IsJunction = false;
    item26.IsTurnLeft = false;
    item26.IsTurnRight = false;
    item26.IsSlope = false;
    item26.AfterJunctionPiece = PieceType.ZMaxx;
    item26.CompoundPieceMiddleType = PieceType.ZMaxx;
    item26.CompoundPieceEndType = PieceType.ZMaxx;
    item26.CompoundPieceMinMiddleCount = 0;
    item26.CompoundPieceMaxMiddleCount = 0;
    item26.PrePieces = null;
    item26.PostPieces = null;
    item26.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineToRock, item26);
        var item27 = new PieceTypeDefine(); 
        item27.pieceType = PieceType.ZMineToSnow;
    item27.EnvType = EnvType.Snow;
    item27.LastEnvType = EnvType.Mine;
    item27.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item27.isNormal = true;
    item27.IsSquare = false;
    item27.IsJunction = false;
    item27.IsTurnLeft = false;
    item27.IsTurnRight = false;
    item27.IsSlope = false;
    item27.AfterJunctionPiece = PieceType.ZMaxx;
    item27.CompoundPieceMiddleType = PieceType.ZMaxx;
    item27.CompoundPieceEndType = PieceType.ZMaxx;
    item27.CompoundPieceMinMiddleCount = 0;
    item27.CompoundPieceMaxMiddleCount = 0;
    item27.PrePieces = null;
    item27.PostPieces = null;
    item27.probability = 1;
    pieceDefinesMap.Add(PieceType.ZMineToSnow, item27);
        var item28 = new PieceTypeDefine(); 
        item28.pieceType = PieceType.MineJetpack;
    item28.EnvType = EnvType.Mine;
    item28.LastEnvType = EnvType.Mine;
    item28.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpack;
    item28.isNormal = false;
    item28.IsSquare = false;
    item28.IsJunction = false;
    item28.IsTurnLeft = false;
    item28.IsTurnRight = false;
    item28.IsSlope = false;
    item28.AfterJunctionPiece = PieceType.ZMaxx;
    item28.CompoundPieceMiddleType = PieceType.ZMaxx;
    item28.CompoundPieceEndType = PieceType.ZMaxx;
    item28.CompoundPieceMinMiddleCount = 0;
    item28.CompoundPieceMaxMiddleCount = 0;
    item28.PrePieces = null;
    item28.PostPieces = null;
    item28.probability = 1;
    pieceDefinesMap.Add(PieceType.MineJetpack, item28);
        var item29 = new PieceTypeDefine(); 
        item29.pieceType = PieceType.MineJetpackLanding;
    item29.EnvType = EnvType.Mine;
    item29.LastEnvType = EnvType.Mine;
    item29.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpackLanding;
    item29.isNormal = false;
    item29.IsSquare = false;
    item29.IsJunction = false;
    item29.IsTurnLeft = false;
    item29.IsTurnRight = false;
    item29.IsSlope = false;
    item29.AfterJunctionPiece = PieceType.ZMaxx;
    item29.CompoundPieceMiddleType = PieceType.ZMaxx;
    item29.CompoundPieceEndType = PieceType.ZMaxx;
    item29.CompoundPieceMinMiddleCount = 0;
    item29.CompoundPieceMaxMiddleCount = 0;
    item29.PrePieces = null;
    item29.PostPieces = null;
    item29.probability = 1;
    pieceDefinesMap.Add(PieceType.MineJetpackLanding, item29);
        var item30 = new PieceTypeDefine(); 
        item30.pieceType = PieceType.ZRockStaight;
    item30.EnvType = EnvType.Rock;
    item30.LastEnvType = EnvType.Rock;
    item30.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item30.isNormal = true;
    item30.IsSquare = false;
    item30.IsJunction = false;
    item30.IsTurnLeft = false;
    item30.IsTurnRight = false;
    item30.IsSlope = false;
    item30.AfterJunctionPiece = PieceType.ZMaxx;
    item30.CompoundPieceMiddleType = PieceType.ZMaxx;
    item30.CompoundPieceEndType = PieceType.ZMaxx;
    item30.CompoundPieceMinMiddleCount = 0;
    item30.CompoundPieceMaxMiddleCount = 0;
    item30.PrePieces = null;
    item30.PostPieces = null;
    item30.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockStaight, item30);
        var item31 = new PieceTypeDefine(); 
        item31.pieceType = PieceType.ZRockTurnLeft;
    item31.EnvType = EnvType.Rock;
    item31.LastEnvType = EnvType.Rock;
    item31.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item31.isNormal = true;
    item31.IsSquare = false;
    item31.IsJunction = false;
    item31.IsTurnLeft = true;
    item31.IsTurnRight = false;
    item31.IsSlope = false;
    item31.AfterJunctionPiece = PieceType.ZMaxx;
    item31.CompoundPieceMiddleType = PieceType.ZMaxx;
    item31.CompoundPieceEndType = PieceType.ZMaxx;
    item31.CompoundPieceMinMiddleCount = 0;
    item31.CompoundPieceMaxMiddleCount = 0;
    item31.PrePieces = null;
    item31.PostPieces = null;
    item31.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockTurnLeft, item31);
        var item32 = new PieceTypeDefine(); 
        item32.pieceType = PieceType.ZRockTurnRight;
    item32.EnvType = EnvType.Rock;
    item32.LastEnvType = EnvType.Rock;
    item32.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item32.isNormal = true;
    item32.IsSquare = false;
    item32.IsJunction = false;
    item32.IsTurnLeft = false;
    item32.IsTurnRight = true;
    item32.IsSlope = false;
    item32.AfterJunctionPiece = PieceType.ZMaxx;
    item32.CompoundPieceMiddleType = PieceType.ZMaxx;
    item32.CompoundPieceEndType = PieceType.ZMaxx;
    item32.CompoundPieceMinMiddleCount = 0;
    item32.CompoundPieceMaxMiddleCount = 0;
    item32.PrePieces = null;
    item32.PostPieces = null;
    item32.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockTurnRight, item32);
        var item33 = new PieceTypeDefine(); 
        item33.pieceType = PieceType.ZRockJunction;
    item33.EnvType = EnvType.Rock;
    item33.LastEnvType = EnvType.Rock;
    item33.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item33.isNormal = true;
    item33.IsSquare = false;
    item33.IsJunction = true;
    item33.IsTurnLeft = false;
    item33.IsTurnRight = false;
    item33.IsSlope = false;
    item33.AfterJunctionPiece = PieceType.ZRockStaight;
    item33.CompoundPieceMiddleType = PieceType.ZMaxx;
    item33.CompoundPieceEndType = PieceType.ZMaxx;
    item33.CompoundPieceMinMiddleCount = 0;
    item33.CompoundPieceMaxMiddleCount = 0;
    item33.PrePieces = null;
    item33.PostPieces = null;
    item33.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockJunction, item33);
        var item34 = new PieceTypeDefine(); 
        item34.pieceType = PieceType.ZRockSquareTurnLeft;
    item34.EnvType = EnvType.Rock;
    item34.LastEnvType = EnvType.Rock;
    item34.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item34.isNormal = true;
    item34.IsSquare = true;
    item34.IsJunction = false;
    item34.IsTurnLeft = true;
    item34.IsTurnRight = false;
    item34.IsSlope = false;
    item34.AfterJunctionPiece = PieceType.ZMaxx;
    item34.CompoundPieceMiddleType = PieceType.ZMaxx;
    item34.CompoundPieceEndType = PieceType.ZMaxx;
    item34.CompoundPieceMinMiddleCount = 0;
    item34.CompoundPieceMaxMiddleCount = 0;
    item34.PrePieces = null;
    item34.PostPieces = null;
    item34.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockSquareTurnLeft, item34);
        var item35 = new PieceTypeDefine(); 
        item35.pieceType = PieceType.ZRockSquareTurnRight;
    item35.EnvType = EnvType.Rock;
    item35.LastEnvType = EnvType.Rock;
    item35.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item35.isNormal = true;
    item35.IsSquare = true;
    item35.IsJunction = false;
    item35.IsTurnLeft = false;
    item35.IsTurnRight = true;
    item35.IsSlope = false;
    item35.AfterJunctionPiece = PieceType.ZMaxx;
    item35.CompoundPieceMiddleType = PieceType.ZMaxx;
    item35.CompoundPieceEndType = PieceType.ZMaxx;
    item35.CompoundPieceMinMiddleCount = 0;
    item35.CompoundPieceMaxMiddleCount = 0;
    item35.PrePieces = null;
    item35.PostPieces = null;
    item35.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockSquareTurnRight, item35);
        var item36 = new PieceTypeDefine(); 
        item36.pieceType = PieceType.ZRockSquareJunction;
    item36.EnvType = EnvType.Rock;
    item36.LastEnvType = EnvType.Rock;
    item36.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item36.isNormal = true;
    item36.IsSquare = true;
    item36.IsJunction = true;
    item36.IsTurnLeft = false;
    item36.IsTurnRight = false;
    item36.IsSlope = false;
    item36.AfterJunctionPiece = PieceType.ZRockStaight;
    item36.CompoundPieceMiddleType = PieceType.ZMaxx;
    item36.CompoundPieceEndType = PieceType.ZMaxx;
    item36.CompoundPieceMinMiddleCount = 0;
    item36.CompoundPieceMaxMiddleCount = 0;
    item36.PrePieces = null;
    item36.PostPieces = null;
    item36.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockSquareJunction, item36);
        var item37 = new PieceTypeDefine(); 
        item37.pieceType = PieceType.ZRockSlope;
    item37.EnvType = EnvType.Rock;
    item37.LastEnvType = EnvType.Rock;
    item37.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item37.isNormal = true;
    item37.IsSquare = false;
    item37.IsJunction = false;
    item37.IsTurnLeft = false;
    item37.IsTurnRight = false;
    item37.IsSlope = true;
    item37.AfterJunctionPiece = PieceType.ZMaxx;
    item37.CompoundPieceMiddleType = PieceType.ZMaxx;
    item37.CompoundPieceEndType = PieceType.ZMaxx;
    item37.CompoundPieceMinMiddleCount = 0;
    item37.CompoundPieceMaxMiddleCount = 0;
    item37.PrePieces = null;
    item37.PostPieces = null;
    item37.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockSlope, item37);
        var item38 = new PieceTypeDefine(); 
        item38.pieceType = PieceType.ZRockToForest;
    item38.EnvType = EnvType.Forest;
    item38.LastEnvType = EnvType.Rock;
    item38.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item38.isNormal = true;
    item38.IsSquare = false;
    item38.IsJunction = false;
    item38.IsTurnLeft = false;
    item38.IsTurnRight = false;
    item38.IsSlope = false;
    item38.AfterJunctionPiece = PieceType.ZMaxx;
    item38.CompoundPieceMiddleType = PieceType.ZMaxx;
    item38.CompoundPieceEndType = PieceType.ZMaxx;
    item38.CompoundPieceMinMiddleCount = 0;
    item38.CompoundPieceMaxMiddleCount = 0;
    item38.PrePieces = null;
    item38.PostPieces = null;
    item38.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockToForest, item38);
        var item39 = new PieceTypeDefine(); 
        item39.pieceType = PieceType.ZRockToMine;
    item39.EnvType = EnvType.Mine;
    item39.LastEnvType = EnvType.Rock;
    item39.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item39.isNormal = true;
    item39.IsSquare = false;
    item39.IsJunction = false;
    item39.IsTurnLeft = false;
    item39.IsTurnRight = false;
    item39.IsSlope = false;
    item39.AfterJunctionPiece = PieceType.ZMaxx;
    item39.CompoundPieceMiddleType = PieceType.ZMaxx;
    item39.CompoundPieceEndType = PieceType.ZMaxx;
    item39.CompoundPieceMinMiddleCount = 0;
    item39.CompoundPieceMaxMiddleCount = 0;
    item39.PrePieces = null;
    item39.PostPieces = null;
    item39.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockToMine, item39);
        var item40 = new PieceTypeDefine(); 
        item40.pieceType = PieceType.ZRockToSnow;
    item40.EnvType = EnvType.Snow;
    item40.LastEnvType = EnvType.Rock;
    item40.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item40.isNormal = true;
    item40.IsSquare = false;
    item40.IsJunction = false;
    item40.IsTurnLeft = false;
    item40.IsTurnRight = false;
    item40.IsSlope = false;
    item40.AfterJunctionPiece = PieceType.ZMaxx;
    item40.CompoundPieceMiddleType = PieceType.ZMaxx;
    item40.CompoundPieceEndType = PieceType.ZMaxx;
    item40.CompoundPieceMinMiddleCount = 0;
    item40.CompoundPieceMaxMiddleCount = 0;
    item40.PrePieces = null;
    item40.PostPieces = null;
    item40.probability = 1;
    pieceDefinesMap.Add(PieceType.ZRockToSnow, item40);
        var item41 = new PieceTypeDefine(); 
        item41.pieceType = PieceType.RockJetpack;
    item41.EnvType = EnvType.Rock;
    item41.LastEnvType = EnvType.Rock;
    item41.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpack;
    item41.isNormal = false;
    item41.IsSquare = false;
    item41.IsJunction = false;
    item41.IsTurnLeft = false;
    item41.IsTurnRight = false;
    item41.IsSlope = false;
    item41.AfterJunctionPiece = PieceType.ZMaxx;
    item41.CompoundPieceMiddleType = PieceType.ZMaxx;
    item41.CompoundPieceEndType = PieceType.ZMaxx;
    item41.CompoundPieceMinMiddleCount = 0;
    item41.CompoundPieceMaxMiddleCount = 0;
    item41.PrePieces = null;
    item41.PostPieces = null;
    item41.probability = 1;
    pieceDefinesMap.Add(PieceType.RockJetpack, item41);
        var item42 = new PieceTypeDefine(); 
        item42.pieceType = PieceType.RockJetpackLanding;
    item42.EnvType = EnvType.Rock;
    item42.LastEnvType = EnvType.Rock;
    item42.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpackLanding;
    item42.isNormal = false;
    item42.IsSquare = false;
    item42.IsJunction = false;
    item42.IsTurnLeft = false;
    item42.IsTurnRight = false;
    item42.IsSlope = false;
    item42.AfterJunctionPiece = PieceType.ZMaxx;
    item42.CompoundPieceMiddleType = PieceType.ZMaxx;
    item42.CompoundPieceEndType = PieceType.ZMaxx;
    item42.CompoundPieceMinMiddleCount = 0;
    item42.CompoundPieceMaxMiddleCount = 0;
    item42.PrePieces = null;
    item42.PostPieces = null;
    item42.probability = 1;
    pieceDefinesMap.Add(PieceType.RockJetpackLanding, item42);
        var item43 = new PieceTypeDefine(); 
        item43.pieceType = PieceType.ZSnowStaight;
    item43.EnvType = EnvType.Snow;
    item43.LastEnvType = EnvType.Snow;
    item43.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item43.isNormal = true;
    item43.IsSquare = false;
    item43.IsJunction = false;
    item43.IsTurnLeft = false;
    item43.IsTurnRight = false;
    item43.IsSlope = false;
    item43.AfterJunctionPiece = PieceType.ZMaxx;
    item43.CompoundPieceMiddleType = PieceType.ZMaxx;
    item43.CompoundPieceEndType = PieceType.ZMaxx;
    item43.CompoundPieceMinMiddleCount = 0;
    item43.CompoundPieceMaxMiddleCount = 0;
    item43.PrePieces = null;
    item43.PostPieces = null;
    item43.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowStaight, item43);
        var item44 = new PieceTypeDefine(); 
        item44.pieceType = PieceType.ZSnowTurnLeft;
    item44.EnvType = EnvType.Snow;
    item44.LastEnvType = EnvType.Snow;
    item44.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item44.isNormal = true;
    item44.IsSquare = false;
    item44.IsJunction = false;
    item44.IsTurnLeft = true;
    item44.IsTurnRight = false;
    item44.IsSlope = false;
    item44.AfterJunctionPiece = PieceType.ZMaxx;
    item44.CompoundPieceMiddleType = PieceType.ZMaxx;
    item44.CompoundPieceEndType = PieceType.ZMaxx;
    item44.CompoundPieceMinMiddleCount = 0;
    item44.CompoundPieceMaxMiddleCount = 0;
    item44.PrePieces = null;
    item44.PostPieces = null;
    item44.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowTurnLeft, item44);
        var item45 = new PieceTypeDefine(); 
        item45.pieceType = PieceType.ZSnowTurnRight;
    item45.EnvType = EnvType.Snow;
    item45.LastEnvType = EnvType.Snow;
    item45.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item45.isNormal = true;
    item45.IsSquare = false;
    item45.IsJunction = false;
    item45.IsTurnLeft = false;
    item45.IsTurnRight = true;
    item45.IsSlope = false;
    item45.AfterJunctionPiece = PieceType.ZMaxx;
    item45.CompoundPieceMiddleType = PieceType.ZMaxx;
    item45.CompoundPieceEndType = PieceType.ZMaxx;
    item45.CompoundPieceMinMiddleCount = 0;
    item45.CompoundPieceMaxMiddleCount = 0;
    item45.PrePieces = null;
    item45.PostPieces = null;
    item45.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowTurnRight, item45);
        var item46 = new PieceTypeDefine(); 
        item46.pieceType = PieceType.ZSnowJunction;
    item46.EnvType = EnvType.Snow;
    item46.LastEnvType = EnvType.Snow;
    item46.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item46.isNormal = true;
    item46.IsSquare = false;
    item46.IsJunction = true;
    item46.IsTurnLeft = false;
    item46.IsTurnRight = false;
    item46.IsSlope = false;
    item46.AfterJunctionPiece = PieceType.ZSnowStaight;
    item46.CompoundPieceMiddleType = PieceType.ZMaxx;
    item46.CompoundPieceEndType = PieceType.ZMaxx;
    item46.CompoundPieceMinMiddleCount = 0;
    item46.CompoundPieceMaxMiddleCount = 0;
    item46.PrePieces = null;
    item46.PostPieces = null;
    item46.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowJunction, item46);
        var item47 = new PieceTypeDefine(); 
        item47.pieceType = PieceType.ZSnowSquareTurnLeft;
    item47.EnvType = EnvType.Snow;
    item47.LastEnvType = EnvType.Snow;
    item47.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item47.isNormal = true;
    item47.IsSquare = true;
    item47.IsJunction = false;
    item47.IsTurnLeft = true;
    item47.IsTurnRight = false;
    item47.IsSlope = false;
    item47.AfterJunctionPiece = PieceType.ZMaxx;
    item47.CompoundPieceMiddleType = PieceType.ZMaxx;
    item47.CompoundPieceEndType = PieceType.ZMaxx;
    item47.CompoundPieceMinMiddleCount = 0;
    item47.CompoundPieceMaxMiddleCount = 0;
    item47.PrePieces = null;
    item47.PostPieces = null;
    item47.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowSquareTurnLeft, item47);
        var item48 = new PieceTypeDefine(); 
        item48.pieceType = PieceType.ZSnowSquareTurnRight;
    item48.EnvType = EnvType.Snow;
    item48.LastEnvType = EnvType.Snow;
    item48.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item48.isNormal = true;
    item48.IsSquare = true;
    item48.IsJunction = false;
    item48.IsTurnLeft = false;
    item48.IsTurnRight = true;
    item48.IsSlope = false;
    item48.AfterJunctionPiece = PieceType.ZMaxx;
    item48.CompoundPieceMiddleType = PieceType.ZMaxx;
    item48.CompoundPieceEndType = PieceType.ZMaxx;
    item48.CompoundPieceMinMiddleCount = 0;
    item48.CompoundPieceMaxMiddleCount = 0;
    item48.PrePieces = null;
    item48.PostPieces = null;
    item48.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowSquareTurnRight, item48);
        var item49 = new PieceTypeDefine(); 
        item49.pieceType = PieceType.ZSnowSquareJunction;
    item49.EnvType = EnvType.Snow;
    item49.LastEnvType = EnvType.Snow;
    item49.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item49.isNormal = true;
    item49.IsSquare = true;
    item49.IsJunction = true;
    item49.IsTurnLeft = false;
    item49.IsTurnRight = false;
    item49.IsSlope = false;
    item49.AfterJunctionPiece = PieceType.ZSnowStaight;
    item49.CompoundPieceMiddleType = PieceType.ZMaxx;
    item49.CompoundPieceEndType = PieceType.ZMaxx;
    item49.CompoundPieceMinMiddleCount = 0;
    item49.CompoundPieceMaxMiddleCount = 0;
    item49.PrePieces = null;
    item49.PostPieces = null;
    item49.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowSquareJunction, item49);
        var item50 = new PieceTypeDefine(); 
        item50.pieceType = PieceType.ZSnowSlope;
    item50.EnvType = EnvType.Snow;
    item50.LastEnvType = EnvType.Snow;
    item50.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item50.isNormal = true;
    item50.IsSquare = false;
    item50.IsJunction = false;
    item50.IsTurnLeft = false;
    item50.IsTurnRight = false;
    item50.IsSlope = true;
    item50.AfterJunctionPiece = PieceType.ZMaxx;
    item50.CompoundPieceMiddleType = PieceType.ZMaxx;
    item50.CompoundPieceEndType = PieceType.ZMaxx;
    item50.CompoundPieceMinMiddleCount = 0;
    item50.CompoundPieceMaxMiddleCount = 0;
    item50.PrePieces = null;
    item50.PostPieces = null;
    item50.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowSlope, item50);
        var item51 = new PieceTypeDefine(); 
        item51.pieceType = PieceType.ZSnowToForest;
    item51.EnvType = EnvType.Forest;
    item51.LastEnvType = EnvType.Snow;
    item51.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item51.isNormal = true;
    item51.IsSquare = false;
    item51.IsJunction = false;
    item51.IsTurnLeft = false;
    item51.IsTurnRight = false;
    item51.IsSlope = false;
    item51.AfterJunctionPiece = PieceType.ZMaxx;
    item51.CompoundPieceMiddleType = PieceType.ZMaxx;
    item51.CompoundPieceEndType = PieceType.ZMaxx;
    item51.CompoundPieceMinMiddleCount = 0;
    item51.CompoundPieceMaxMiddleCount = 0;
    item51.PrePieces = null;
    item51.PostPieces = null;
    item51.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowToForest, item51);
        var item52 = new PieceTypeDefine(); 
        item52.pieceType = PieceType.ZSnowToMine;
    item52.EnvType = EnvType.Mine;
    item52.LastEnvType = EnvType.Snow;
    item52.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item52.isNormal = true;
    item52.IsSquare = false;
    item52.IsJunction = false;
    item52.IsTurnLeft = false;
    item52.IsTurnRight = false;
    item52.IsSlope = false;
    item52.AfterJunctionPiece = PieceType.ZMaxx;
    item52.CompoundPieceMiddleType = PieceType.ZMaxx;
    item52.CompoundPieceEndType = PieceType.ZMaxx;
    item52.CompoundPieceMinMiddleCount = 0;
    item52.CompoundPieceMaxMiddleCount = 0;
    item52.PrePieces = null;
    item52.PostPieces = null;
    item52.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowToMine, item52);
        var item53 = new PieceTypeDefine(); 
        item53.pieceType = PieceType.ZSnowToRock;
    item53.EnvType = EnvType.Rock;
    item53.LastEnvType = EnvType.Snow;
    item53.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentEndToStart;
    item53.isNormal = true;
    item53.IsSquare = false;
    item53.IsJunction = false;
    item53.IsTurnLeft = false;
    item53.IsTurnRight = false;
    item53.IsSlope = false;
    item53.AfterJunctionPiece = PieceType.ZMaxx;
    item53.CompoundPieceMiddleType = PieceType.ZMaxx;
    item53.CompoundPieceEndType = PieceType.ZMaxx;
    item53.CompoundPieceMinMiddleCount = 0;
    item53.CompoundPieceMaxMiddleCount = 0;
    item53.PrePieces = null;
    item53.PostPieces = null;
    item53.probability = 1;
    pieceDefinesMap.Add(PieceType.ZSnowToRock, item53);
        var item54 = new PieceTypeDefine(); 
        item54.pieceType = PieceType.SnowJetpack;
    item54.EnvType = EnvType.Snow;
    item54.LastEnvType = EnvType.Snow;
    item54.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpack;
    item54.isNormal = false;
    item54.IsSquare = false;
    item54.IsJunction = false;
    item54.IsTurnLeft = false;
    item54.IsTurnRight = false;
    item54.IsSlope = false;
    item54.AfterJunctionPiece = PieceType.ZMaxx;
    item54.CompoundPieceMiddleType = PieceType.ZMaxx;
    item54.CompoundPieceEndType = PieceType.ZMaxx;
    item54.CompoundPieceMinMiddleCount = 0;
    item54.CompoundPieceMaxMiddleCount = 0;
    item54.PrePieces = null;
    item54.PostPieces = null;
    item54.probability = 1;
    pieceDefinesMap.Add(PieceType.SnowJetpack, item54);
        var item55 = new PieceTypeDefine(); 
        item55.pieceType = PieceType.SnowJetpackLanding;
    item55.EnvType = EnvType.Snow;
    item55.LastEnvType = EnvType.Snow;
    item55.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryJetpackLanding;
    item55.isNormal = false;
    item55.IsSquare = false;
    item55.IsJunction = false;
    item55.IsTurnLeft = false;
    item55.IsTurnRight = false;
    item55.IsSlope = false;
    item55.AfterJunctionPiece = PieceType.ZMaxx;
    item55.CompoundPieceMiddleType = PieceType.ZMaxx;
    item55.CompoundPieceEndType = PieceType.ZMaxx;
    item55.CompoundPieceMinMiddleCount = 0;
    item55.CompoundPieceMaxMiddleCount = 0;
    item55.PrePieces = null;
    item55.PostPieces = null;
    item55.probability = 1;
    pieceDefinesMap.Add(PieceType.SnowJetpackLanding, item55);
        // The Tutorial piece is placed in Forest, with category Normal but isNormal false.
        // CalcFirstEnvType reads this entry's EnvType while the tutorial is not completed, so the
        // entry decides the start environment then; the map must hold a Tutorial key for that read
        // to succeed.
        var item56 = new PieceTypeDefine(); 
        item56.pieceType = PieceType.Tutorial;
    item56.EnvType = EnvType.Forest;
    item56.LastEnvType = EnvType.Forest;
    item56.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
    item56.isNormal = false;
    item56.IsSquare = false;
    item56.IsJunction = false;
    item56.IsTurnLeft = false;
    item56.IsTurnRight = false;
    item56.IsSlope = false;
    item56.AfterJunctionPiece = PieceType.ZMaxx;
    item56.CompoundPieceMiddleType = PieceType.ZMaxx;
    item56.CompoundPieceEndType = PieceType.ZMaxx;
    item56.CompoundPieceMinMiddleCount = 0;
    item56.CompoundPieceMaxMiddleCount = 0;
    item56.PrePieces = null;
    item56.PostPieces = null;
    item56.probability = 1;
    pieceDefinesMap.Add(PieceType.Tutorial, item56);
		
    }

    /// <summary>
    /// Writes pieceDefinesMap as one JSON object, mapping each PieceType name from ToString to that
    /// definition's ToJson result. LoadTrackPieceTypeData parses the names back with Enum.Parse and
    /// passes each value, cast to string, to PieceTypeDefine.Load. A saved key whose PieceType
    /// member is later renamed will therefore no longer parse. Returns false without writing when
    /// the map is null or empty.
    /// </summary>
    public static bool SaveTrackPieceTypeData()
    {
        if (pieceDefinesMap == null || pieceDefinesMap.Count <=0 )
        {
            return false;
        }
        
        Dictionary<string, object> all = new Dictionary<string, object>();
        foreach (KeyValuePair<PieceType, PieceTypeDefine> pair in pieceDefinesMap)
        {
            all.Add(pair.Key.ToString(), pair.Value.ToJson());
        }
        string convertString = Json.Serialize(all);

        // Same folder as SaveEnvData; LoadTrackPieceTypeData reads this asset as
        // Text/TrackPieceTypeData.
        string filepath = Application.dataPath + "/Resources/Text/TrackPieceTypeData.txt";
        
        // File.CreateText creates the file or truncates an existing one, so the old content is
        // replaced, not appended to. The using block disposes the writer even if Write throws.
        using (StreamWriter sw = File.CreateText(filepath))
        {
            sw.Write(convertString);
            sw.Flush();
            sw.Close();
        }
        
        return true;
    }

    /// <summary>
    /// Rebuilds pieceDefinesMap from the Text/TrackPieceTypeData text asset, which must hold a JSON
    /// object mapping PieceType names to strings. Like LoadEnvData, it clears first and returns
    /// false in three cases: a missing or empty asset, a top level that is not a non-empty object,
    /// or any failing entry. On such a failure the entries read so far stay in the map.
    /// </summary>
    public static bool LoadTrackPieceTypeData()
    {
        if (pieceDefinesMap == null)
        {
            pieceDefinesMap = new Dictionary<PieceType, PieceTypeDefine>();
        }

        pieceDefinesMap.Clear();
        
        string filepath = "Text/TrackPieceTypeData";
        TextAsset bindata= Resources.Load(filepath,typeof(TextAsset)) as TextAsset;
        if (bindata == null || string.IsNullOrEmpty(bindata.text))
        {
            return false;
        }
        
        // As in LoadEnvData, the as-cast gives null when the top level is not a JSON object, and
        // that returns false below.
        IDictionary<string, object> all = Json.Deserialize(bindata.text) as IDictionary<string, object>;
        if (all == null || all.Count <= 0)
        {
            return false;
        }

        try
        {
            foreach (KeyValuePair<string, object> pair in all)
            {
                PieceTypeDefine define = new PieceTypeDefine();
                // This Enum.Parse overload is case-sensitive and throws ArgumentException for a
                // name with no PieceType member; the catch turns that into false. The map key
                // comes from the JSON name, not from the definition's own pieceType field.
                PieceType key = (PieceType) Enum.Parse(typeof(PieceType), pair.Key); 
                define.Load((string) pair.Value);
                pieceDefinesMap.Add(key, define);
            }
        }
        catch
        {
            return false;
        }
     
        return true;
    }

    /// <summary>
    /// Linear search of envsList returning the first entry with the given envType, or null when
    /// none matches. envsList must already exist, and only LoadEnvData and SetDefaultEnvData create
    /// it. NextEnv reads fields of the result directly, so every environment it asks about must be
    /// present.
    /// </summary>
    public static EnvData FindEnvData(EnvType type)
    {
        for (int i = 0; i < envsList.Count; ++i)
        {
            if (envsList[i].envType == type)
            {
                return envsList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Overload for the int values stored in EnvSetOrder. The cast is unchecked, so a value with no
    /// EnvType member finds no entry and returns null.
    /// </summary>
    public static EnvData FindEnvData(int type)
    {
        return FindEnvData((EnvType)type);
    }
    
    //prepiece.type, nextType
    public static PieceType NextEnv(EnvType type, out EnvType newEnvType)
    {
        // Returns the transition piece from the current environment to the next and reports the
        // next environment through newEnvType. In fixed mode the next environment comes from
        // EnvSetOrder and the cursor advances. Otherwise it is drawn from the current
        // environment's postEnvSets. Both paths build the name Z<from>To<to> and parse it
        // case-insensitively into a PieceType.
        EnvType etype = type;

        if (FixEnvSetOrder)
        {
            // The index wraps at the end of EnvSetOrder. An entry that is the current zone, such
            // as the first entry that CalcFirstEnvType starts the game in, is skipped.
            if (EnvSetOrder[EnvSetIndex] == (int)type)
            {
                // Only one matching entry is skipped per call. Example: after SetEnvSetOrder(new[]
                // { Mine, Rock }) the game starts in Mine. NextEnv(Mine) finds entry 0 equal to
                // Mine, moves to 1, picks Rock, leaves the cursor at (1 + 1) % 2 = 0 and returns
                // ZMineToRock. NextEnv(Rock) then finds entry 0 is Mine, picks it, moves the
                // cursor to 1 and returns ZRockToMine.
                EnvSetIndex = (EnvSetIndex + 1) % EnvSetOrder.Length;
            }
            // etype ends up equal to (EnvType)EnvSetOrder[EnvSetIndex]. The lookup requires
            // envsList to hold that environment, since envType is read from the result without a
            // null check.
            etype = FindEnvData(EnvSetOrder[EnvSetIndex]).envType;
            // The cursor moves past the entry just used and wraps to 0 after the last one, so
            // repeated calls cycle through the order. With the default five-entry order, index 4
            // wraps to 0.
            EnvSetIndex = (EnvSetIndex + 1) % EnvSetOrder.Length;

            newEnvType = etype;

            // The piece name is built as "Z<from>To<to>" from the enum names and parsed ignoring
            // case. Enum.Parse throws if no PieceType member has that exact name.
            string pieceName = "Z" + type + "To" + etype;
            return (PieceType)Enum.Parse(typeof(PieceType), pieceName, true);
        }
        
        // In this path etype still equals type, so the successors come from the current
        // environment's own postEnvSets. FindEnvData must find that environment, and the list must
        // not be empty: Random.Range(0, 0) returns 0, and indexing an empty list throws.
        List<EnvType> postTypes = FindEnvData(etype).postEnvSets;
        // The int overload of Random.Range excludes its upper bound, so index runs from 0 to Count
        // - 1 with equal chance. An environment listed twice in postEnvSets is drawn twice as
        // often.
        int index = UnityEngine.Random.Range(0, postTypes.Count);
        newEnvType = postTypes[index];
        // Example with the default environments: type Forest has postEnvSets { Mine }, so index is
        // 0, newEnvType is Mine and the name is ZForestToMine.
        string newPieceName = "Z" + type + "To" + postTypes[index];
        return (PieceType) Enum.Parse(typeof(PieceType), newPieceName, true);
    }

    /// <summary>
    /// Returns the definition stored for type, or null when the map has no entry for it.
    /// pieceDefinesMap must already exist, which LoadTrackPieceTypeData or
    /// SetDefaultTrackPieceTypeData ensures.
    /// </summary>
    public static PieceTypeDefine FindDefineByType(PieceType type)
    {
        if (pieceDefinesMap.ContainsKey(type))
        {
            return pieceDefinesMap[type];
        }

        return null;
    }

    /// <summary>
    /// Start environment for a new run, chosen in priority order. First comes the Tutorial piece's
    /// environment while PlayerInfo.Instance.tutorialCompleted is false. Next come EnvSetOrder[0]
    /// in fixed mode and a random EnvRandomType entry in random mode, and otherwise the stored
    /// firstEnvType. Each chosen branch also stores its result in firstEnvType. The random branch
    /// draws afresh on every read, so two reads can return different environments.
    /// </summary>
    public static EnvType CalcFirstEnvType {
        get
        {
            //首次引导
            if (!PlayerInfo.Instance.tutorialCompleted)
            {
                // Relies on pieceDefinesMap holding a Tutorial entry; in the default table that
                // entry's EnvType is Forest.
                firstEnvType = FindDefineByType(PieceType.Tutorial).EnvType;               
            }
            else if (FixEnvSetOrder)
            {
                // Reads the first entry without moving EnvSetIndex, so calling this getter any
                // number of times does not change which entry NextEnv reads next.
                firstEnvType = (EnvType) EnvSetOrder[0];
            }else if (EnvSetRandom)
            {
                // Random.Range(0, Length) picks an index from 0 to Length - 1, each with equal
                // chance.
                firstEnvType = (EnvType)EnvRandomType[UnityEngine.Random.Range(0, EnvRandomType.Length)];
            }

            // When the tutorial is done and neither mode flag is set, this is the last value
            // stored by an earlier branch or the setter, Forest at first.
            return firstEnvType;
        }
        
        // The setter only stores the value. While the tutorial is not completed or a mode flag is
        // set, the next read overwrites it.
        set { firstEnvType = value; }
    }

    /// <summary>
    /// Copies envs element by element into a new int array, so later changes to the caller's array
    /// do not reach the stored order. A null envs throws on the Length read.
    /// </summary>
    private static int[] ConvertEnvTypeArrayToIntArray(EnvType[] envs)
    {
        int[] intenvs = new int[envs.Length];
        for (int i = 0; i < envs.Length; ++i)
        {
            intenvs[i] = (int)envs[i];
        }

        return intenvs;
    }

    /// <summary>
    /// Switches to fixed-order mode: NextEnv walks envs in order from the first entry, and
    /// CalcFirstEnvType starts at envs[0]. Random mode is turned off, but EnvRandomType is kept.
    /// envs must be non-empty, and each of its values needs an entry in envsList for NextEnv to use
    /// it.
    /// </summary>
    public static void SetEnvSetOrder(EnvType[] envs)
    {
        FixEnvSetOrder = true;
        EnvSetRandom = false;
        // Resetting the cursor before the array is replaced keeps it inside the new array's
        // bounds. An index left over from a longer order could otherwise point past the end.
        EnvSetIndex = 0;
        EnvSetOrder = ConvertEnvTypeArrayToIntArray(envs);
    }

    /// <summary>
    /// Switches to random mode. CalcFirstEnvType draws the start environment from envs, while
    /// NextEnv, seeing FixEnvSetOrder false, picks successors from each environment's postEnvSets
    /// rather than from envs. EnvSetOrder and EnvSetIndex stay as they were; a later SetEnvSetOrder
    /// resets the index anyway.
    /// </summary>
    public static void SetRandomEnvSet(EnvType[] envs)
    {
        FixEnvSetOrder = false;
        EnvSetRandom = true;
        EnvRandomType = ConvertEnvTypeArrayToIntArray(envs);
    }
    
}
