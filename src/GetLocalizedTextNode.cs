/*
 * Visual scripting node that looks up a localized string by table name and key, passing the token
 * list as named arguments token0, token1 and so on. The lookup runs when the input trigger fires.
 * Its result is stored in a local that both the trigger and the output port capture, so the output
 * returns the most recent lookup, or an empty string before the first one.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

[UnitTitle("Get Localized Text")]
[UnitCategory("Localization")]
public class GetLocalizedTextNode : Unit
{
    [DoNotSerialize]
    public ControlInput inputTrigger;
    [DoNotSerialize]
    public ControlOutput outputTrigger;
    [DoNotSerialize]
    public ValueInput tableName;
    [DoNotSerialize]
    public ValueInput key;
    [DoNotSerialize]
    public ValueInput tokens;
    [DoNotSerialize]
    public ValueOutput output;
    protected override void Definition()
    {
        var localizedString = string.Empty;
        tableName = ValueInput("Table Name", "");
        key = ValueInput("Key", "");
        tokens = ValueInput("Tokens", new List<string>());

        inputTrigger = ControlInput("inputTrigger", (flow) =>
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            // The token list must not be null; the port's default is an empty list, which yields
            // no arguments.
            var tokenArray = flow.GetValue<List<string>>(tokens);
            int i = 0;
            foreach (string token in tokenArray)
            {
                // Names come from list position, so ["Ann", "3"] becomes token0 = Ann and token1 =
                // 3.
                args.Add($"token{i++}", token);
            }
            localizedString = LocalizationSettings.StringDatabase.GetLocalizedString(flow.GetValue<string>(tableName), flow.GetValue<string>(key), new List<object>() { args });
            return outputTrigger;
        });
        outputTrigger = ControlOutput("outputTrigger");
        output = ValueOutput<string>("Localized String", (flow) =>
        {
            return localizedString;
        });

        Succession(inputTrigger, outputTrigger);
    }
}
