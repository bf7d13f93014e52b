/*
 * Checks the localizer component and both graph nodes against the shared UI/score entry, whose
 * text has two named placeholders. The constructor writes that entry again for each test, and
 * AddEntry overwrites, so the repeat changes nothing. Update builds, defines and fires an update
 * node, which lets the first test send a key and tokens as a graph would.
 */
using System.Reflection;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using Xunit;

// One class: the stand-ins hold static state, as the engine does.
public class Tests
{
    public Tests()
    {
        LocalizationSettings.StringDatabase.AddEntry("UI", "score", "{token0} has {token1}");
    }

    [Fact]
    public void CodeLocalizerFollowsUpdatesForItsKeyWhileEnabled()
    {
        var gameObject = new GameObject();
        var text = gameObject.AddComponent<TMP_Text>();
        var localizer = gameObject.AddComponent<CodeLocalizer>();
        var flags = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(CodeLocalizer).GetField("numberOfTokens", flags).SetValue(localizer, 2);
        typeof(CodeLocalizer).GetField("localizedString", flags).SetValue(localizer, new LocalizedString { TableReference = "UI", TableEntryReference = "score" });
        gameObject.SetActive(true);
        // Before any update the placeholders are expected to be empty, so "{token0} has {token1}"
        // gives " has ".
        Assert.Equal(" has ", text.text);

        var tokens = new List<string> { "Ann", "5" };
        Update("score", tokens);
        Assert.Equal("Ann has 5", text.text);
        // The caller's token list must come back unchanged.
        Assert.Equal(new[] { "Ann", "5" }, tokens);

        Update("other", new List<string> { "Bob", "7" });
        // An update sent for another key must leave the text alone.
        Assert.Equal("Ann has 5", text.text);

        gameObject.SetActive(false);
        Update("score", new List<string> { "Bob", "7" });
        gameObject.SetActive(true);
        // An update sent while the object is disabled is expected to be missed and not applied
        // when it is enabled again.
        Assert.Equal("Ann has 5", text.text);
    }

    [Fact]
    public void GetLocalizedTextGivesTheEntryWithTheTokensByName()
    {
        var node = new GetLocalizedTextNode();
        node.Define();
        node.tableName.SetDefaultValue("UI");
        node.key.SetDefaultValue("score");
        node.tokens.SetDefaultValue(new List<string> { "Ann", "5" });
        var flow = new Flow();
        // Before the input is invoked, the output is expected to be empty.
        Assert.Equal("", flow.GetValue<string>(node.output));

        // Invoke must return outputTrigger, the port from which the flow goes on.
        Assert.Same(node.outputTrigger, flow.Invoke(node.inputTrigger));
        Assert.Equal("Ann has 5", flow.GetValue<string>(node.output));
    }

    static void Update(string key, List<string> tokens)
    {
        var node = new UpdateLocalizedTextNode();
        node.Define();
        node.key.SetDefaultValue(key);
        node.tokens.SetDefaultValue(tokens);
        new Flow().Invoke(node.InputTrigger);
    }
}
