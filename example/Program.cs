// Starts the game's scripts as the engine and the game's track code would. Run from the
// repository root: Application.dataPath is src/ there, so the shipped text assets are read.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

Console.WriteLine("Assets folder: " + Application.dataPath);
TrackDatas.Load();
Console.WriteLine("Loaded " + TrackDatas.envsList.Count + " zones, " + TrackDatas.pieceDefinesMap.Count + " piece kinds");

EnvType next;
foreach (EnvData env in TrackDatas.envsList)
{
    PieceType piece = TrackDatas.NextEnv(env.envType, out next);
    Console.WriteLine("NextEnv(" + env.envType + "): " + piece + ", next zone " + next);
}

Console.WriteLine("First zone, tutorial not completed: " + TrackDatas.CalcFirstEnvType);

PlayerInfo.Instance.tutorialCompleted = true;
TrackDatas.SetEnvSetOrder(new[] { EnvType.Mine, EnvType.Rock, EnvType.Snow });
Console.WriteLine("First zone, fixed order Mine, Rock, Snow: " + TrackDatas.CalcFirstEnvType);
EnvType zone = TrackDatas.CalcFirstEnvType;
for (int i = 0; i < 4; ++i)
{
    PieceType piece = TrackDatas.NextEnv(zone, out next);
    Console.WriteLine("  from " + zone + ": " + piece + ", next zone " + next);
    zone = next;
}
TrackDatas.Restart();
Console.WriteLine("  after Restart, from " + zone + ": " + TrackDatas.NextEnv(zone, out next) + ", next zone " + next);

TrackDatas.SetRandomEnvSet(new[] { EnvType.Rock, EnvType.Snow });
Console.WriteLine("First zone, random set Rock, Snow: " + TrackDatas.CalcFirstEnvType);

// The engine's part for the test component: a game object with an Animation of two clips.
GameObject go = new GameObject();
Animation anim = go.AddComponent<Animation>();
anim.AddClip(new AnimationClip(), "run4");
anim.AddClip(new AnimationClip(), "fly");
test component = go.AddComponent<test>();
foreach (string clip in new[] { "run4", "fly" })
{
    Console.WriteLine("After Awake, " + clip + ": layer " + anim[clip].layer + ", weight " + anim[clip].weight + ", enabled " + anim[clip].enabled);
}
component.weight = 0.8f;
go.SendMessage("Update");
Console.WriteLine("weight 0.8, after Update, fly weight " + anim["fly"].weight);
component.SetDisable();
Console.WriteLine("After Disable, fly enabled " + anim["fly"].enabled);

// The serialized list, filled as the engine's serializer fills it from a scene.
FieldInfo list = typeof(test).GetField("list", BindingFlags.Instance | BindingFlags.NonPublic);
FieldInfo selected = typeof(test).GetField("selected", BindingFlags.Instance | BindingFlags.NonPublic);
list.SetValue(component, new List<double> { 7, 1.5, 5, 3, 9, 4.9, 0 });
Console.WriteLine("list: " + string.Join(", ", (List<double>) list.GetValue(component)));
component.FindAll();
Console.WriteLine("FindAll selected: " + string.Join(", ", (List<double>) selected.GetValue(component)));
component.Find();
Console.WriteLine("Find selected: " + string.Join(", ", (List<double>) selected.GetValue(component)));
