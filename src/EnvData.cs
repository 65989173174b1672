using System;
using System.Collections.Generic;
using MiniJSONs;

/// <summary>
/// One zone of the track: its type, whether it may turn, its length range and the zones that may
/// follow it.
/// </summary>
public class EnvData{
    public EnvType envType;
    public bool allowTurn;
    public int minLength;
    public int maxLength;
    public List<EnvType> postEnvSets;

    /// <summary>
    /// The JSON text of an object with every field, enums by member name.
    /// </summary>
    public string ToJson()
    {
        Dictionary<string, object> all = new Dictionary<string, object>();
        all.Add("envType", envType.ToString());
        all.Add("allowTurn", allowTurn);
        all.Add("minLength", minLength);
        all.Add("maxLength", maxLength);
        all.Add("postEnvSets", postEnvSets == null ? null : postEnvSets.ConvertAll(e => e.ToString()));
        return Json.Serialize(all);
    }

    /// <summary>
    /// Reads the text that ToJson writes back into every field. Text of another shape throws.
    /// </summary>
    public void Load(string json)
    {
        IDictionary<string, object> all = (IDictionary<string, object>) Json.Deserialize(json);
        envType = Enum.Parse<EnvType>((string) all["envType"]);
        allowTurn = (bool) all["allowTurn"];
        minLength = Convert.ToInt32(all["minLength"]);
        maxLength = Convert.ToInt32(all["maxLength"]);
        postEnvSets = all["postEnvSets"] == null ? null
            : ((List<object>) all["postEnvSets"]).ConvertAll(e => Enum.Parse<EnvType>((string) e));
    }
}
