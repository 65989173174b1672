/*
 * Tests the test component on a GameObject whose Animation holds clips named run4 and fly. After
 * setup both clips are on layer 1 and enabled, with run4 at weight 1 and fly at 0.5. Update copies
 * the component's weight onto fly, and SetDisable turns off only fly. Find and FindAll both fill
 * the private selected list from the private list.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TestComponentTests
{
    private readonly GameObject go = new GameObject();
    private readonly Animation anim;
    private readonly test component;

    public TestComponentTests()
    {
        anim = go.AddComponent<Animation>();
        anim.AddClip(new AnimationClip(), "run4");
        anim.AddClip(new AnimationClip(), "fly");
        // The component is added after both clips exist, so the layers, weights and enabled flags
        // checked in the first test come from its setup with the clips present.
        component = go.AddComponent<test>();
    }

    /// <summary>
    /// GetField gives null for an unknown name, so a misspelt field ends in a
    /// NullReferenceException rather than a failed assertion.
    /// </summary>
    private List<double> Field(string name)
    {
        return (List<double>) typeof(test).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component);
    }

    [Fact]
    public void AwakeSetsUpTheClipsUpdateTakesWeightAndDisableTurnsFlyOff()
    {
        Assert.Equal((1, 1f, true), (anim["run4"].layer, anim["run4"].weight, anim["run4"].enabled));
        Assert.Equal((1, 0.5f, true), (anim["fly"].layer, anim["fly"].weight, anim["fly"].enabled));

        component.weight = 0.2f;
        go.SendMessage("Update");
        Assert.Equal(0.2f, anim["fly"].weight);

        component.SetDisable();
        Assert.False(anim["fly"].enabled);
        Assert.True(anim["run4"].enabled);
    }

    [Fact]
    public void FindAllAndFindKeepTheValuesBelowFiveInOrder()
    {
        // 5 itself is dropped and -2 kept, so the rule is strictly below five, and the expected
        // array keeps the input order.
        Field("list").AddRange(new double[] { 7, 1.5, 5, 3, 9, 4.9, -2 });
        double[] below = { 1.5, 3, 4.9, -2 };

        component.Find();
        Assert.Equal(below, Field("selected"));
        component.FindAll();
        Assert.Equal(below, Field("selected"));
        // A second Find after FindAll gives the same four values, not eight, so selected is
        // refilled each time rather than appended to.
        component.Find();
        Assert.Equal(below, Field("selected"));
    }
}
