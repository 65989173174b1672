using System;
using System.Collections.Generic;
using MiniJSONs;

/// <summary>
/// What one kind of track piece is: its zones, its category, its shape flags, the pieces that go
/// with it and how often it is picked.
/// </summary>
public class PieceTypeDefine{
    public PieceType pieceType;
    public EnvType EnvType;
    public EnvType LastEnvType;
    public TrackPieceTypeCategory TrackCategory;
    public bool isNormal;
    public bool IsSquare;
    public bool IsJunction;
    public bool IsTurnLeft;
    public bool IsTurnRight;
    public bool IsSlope;
    public PieceType AfterJunctionPiece;
    public PieceType CompoundPieceMiddleType;
    public PieceType CompoundPieceEndType;
    public int CompoundPieceMinMiddleCount;
    public int CompoundPieceMaxMiddleCount;
    public List<PieceType> PrePieces;
    public List<PieceType> PostPieces;
    public int probability;

    /// <summary>
    /// The JSON text of an object with every field, enums by member name and piece lists as
    /// arrays of names; a null list stays null.
    /// </summary>
    public string ToJson()
    {
        Dictionary<string, object> all = new Dictionary<string, object>();
        all.Add("pieceType", pieceType.ToString());
        all.Add("EnvType", EnvType.ToString());
        all.Add("LastEnvType", LastEnvType.ToString());
        all.Add("TrackCategory", TrackCategory.ToString());
        all.Add("isNormal", isNormal);
        all.Add("IsSquare", IsSquare);
        all.Add("IsJunction", IsJunction);
        all.Add("IsTurnLeft", IsTurnLeft);
        all.Add("IsTurnRight", IsTurnRight);
        all.Add("IsSlope", IsSlope);
        all.Add("AfterJunctionPiece", AfterJunctionPiece.ToString());
        all.Add("CompoundPieceMiddleType", CompoundPieceMiddleType.ToString());
        all.Add("CompoundPieceEndType", CompoundPieceEndType.ToString());
        all.Add("CompoundPieceMinMiddleCount", CompoundPieceMinMiddleCount);
        all.Add("CompoundPieceMaxMiddleCount", CompoundPieceMaxMiddleCount);
        all.Add("PrePieces", PrePieces == null ? null : PrePieces.ConvertAll(p => p.ToString()));
        all.Add("PostPieces", PostPieces == null ? null : PostPieces.ConvertAll(p => p.ToString()));
        all.Add("probability", probability);
        return Json.Serialize(all);
    }

    /// <summary>
    /// Reads the text that ToJson writes back into every field. Text of another shape throws.
    /// </summary>
    public void Load(string json)
    {
        IDictionary<string, object> all = (IDictionary<string, object>) Json.Deserialize(json);
        pieceType = Enum.Parse<PieceType>((string) all["pieceType"]);
        EnvType = Enum.Parse<EnvType>((string) all["EnvType"]);
        LastEnvType = Enum.Parse<EnvType>((string) all["LastEnvType"]);
        TrackCategory = Enum.Parse<TrackPieceTypeCategory>((string) all["TrackCategory"]);
        isNormal = (bool) all["isNormal"];
        IsSquare = (bool) all["IsSquare"];
        IsJunction = (bool) all["IsJunction"];
        IsTurnLeft = (bool) all["IsTurnLeft"];
        IsTurnRight = (bool) all["IsTurnRight"];
        IsSlope = (bool) all["IsSlope"];
        AfterJunctionPiece = Enum.Parse<PieceType>((string) all["AfterJunctionPiece"]);
        CompoundPieceMiddleType = Enum.Parse<PieceType>((string) all["CompoundPieceMiddleType"]);
        CompoundPieceEndType = Enum.Parse<PieceType>((string) all["CompoundPieceEndType"]);
        CompoundPieceMinMiddleCount = Convert.ToInt32(all["CompoundPieceMinMiddleCount"]);
        CompoundPieceMaxMiddleCount = Convert.ToInt32(all["CompoundPieceMaxMiddleCount"]);
        PrePieces = LoadPieces(all["PrePieces"]);
        PostPieces = LoadPieces(all["PostPieces"]);
        probability = Convert.ToInt32(all["probability"]);
    }

    private static List<PieceType> LoadPieces(object names)
    {
        return names == null ? null : ((List<object>) names).ConvertAll(p => Enum.Parse<PieceType>((string) p));
    }
}
