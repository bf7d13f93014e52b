/*
 * Visual scripting node that broadcasts new token values for a localized string key over the event
 * bus. When triggered, it sends a list with the key first and the tokens after it, then continues
 * to the output.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;

[UnitTitle("Update Localized Text")]
[UnitCategory("Localization")]
public class UpdateLocalizedTextNode : Unit
{
    [DoNotSerialize]
    public ValueInput key;
    [DoNotSerialize]
    public ValueInput tokens;
    [DoNotSerialize]
    public ValueInput test;
    List<GameObject> test2;

    [DoNotSerialize]  // No need to serialize ports.
    [PortLabelHidden] // Hide the port label in the graph.
    public ControlInput InputTrigger { get; private set; }
    [DoNotSerialize]
    [PortLabelHidden]
    public ControlOutput OutputTrigger { get; private set; }

    protected override void Definition()
    {
        key = ValueInput<string>("key");
        tokens = ValueInput<List<string>>("tokens");
        InputTrigger = ControlInput("InputTrigger", Trigger);
        OutputTrigger = ControlOutput("OutputTrigger");
        Succession(InputTrigger, OutputTrigger);
    }

    ControlOutput Trigger(Flow flow)
    {
        // Copied so that inserting the key leaves the graph's list unchanged; key "score" with
        // tokens ["10"] sends ["score", "10"].
        List<string> args = new List<string>(flow.GetValue<List<string>>(tokens));
        args.Insert(0, flow.GetValue<string>(key));
        EventBus.Trigger(LocalizationEvents.OnLocalizedTextUpdated, args);
        return OutputTrigger;
    }
}
