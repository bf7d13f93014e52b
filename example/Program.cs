/*
 * Takes the entry text from args[0], the key for the update node from args[1] and the remaining
 * arguments as tokens, so it needs at least two arguments. It prints the text component after the
 * localizer is enabled, again after the update node runs, and last the get node's output for the
 * same UI/message entry.
 */
using System.Reflection;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

// The engine's part: the string table, the scene's game object and the graph's flows.
var tokens = args.Skip(2).ToList();
LocalizationSettings.StringDatabase.AddEntry("UI", "message", args[0]);

var gameObject = new GameObject();
var text = gameObject.AddComponent<TMP_Text>();
var localizer = gameObject.AddComponent<CodeLocalizer>();
var flags = BindingFlags.Instance | BindingFlags.NonPublic;
// Both fields are non-public, so they are set by reflection, and this happens before SetActive
// because SetActive is what sends Awake and OnEnable.
typeof(CodeLocalizer).GetField("numberOfTokens", flags).SetValue(localizer, tokens.Count);
typeof(CodeLocalizer).GetField("localizedString", flags).SetValue(localizer, new LocalizedString { TableReference = "UI", TableEntryReference = "message" });
gameObject.SetActive(true);
Console.WriteLine(text.text);

var update = new UpdateLocalizedTextNode();
update.Define();
update.key.SetDefaultValue(args[1]);
update.tokens.SetDefaultValue(tokens);
new Flow().Invoke(update.InputTrigger);
Console.WriteLine(text.text);

var get = new GetLocalizedTextNode();
get.Define();
get.tableName.SetDefaultValue("UI");
get.key.SetDefaultValue("message");
get.tokens.SetDefaultValue(tokens);
var flow = new Flow();
flow.Invoke(get.inputTrigger);
Console.WriteLine(flow.GetValue<string>(get.output));
