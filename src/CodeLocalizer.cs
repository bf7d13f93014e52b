/*
 * Fills a TextMeshPro label with a localized string whose token0, token1, … placeholders are set
 * at runtime through the visual scripting event bus. Awake creates the token variables and finds
 * the entry's shared key. While the component is enabled, events carrying that key overwrite the
 * tokens, and each refreshed string is written to the label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.SmartFormat.PersistentVariables;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using UnityEngine.Events;
using TMPro;
using Unity.VisualScripting;

[RequireComponent(typeof(TMP_Text))]
public class CodeLocalizer : MonoBehaviour
{
    /// <summary>
    /// Token variables in index order; position i is filled from event payload element i + 1.
    /// </summary>
    readonly List<StringVariable> tokens = new List<StringVariable>();
    [SerializeField]
    int numberOfTokens = default;

    [SerializeField]
    LocalizedString localizedString = default;
    const string TokenStringTag = "token{0}";
    TMP_Text textMeshProText;
    /// <summary>
    /// Shared key of the table entry, compared against element 0 of each event payload.
    /// </summary>
    string localizedStringKey;
    System.Action<List<string>> onTextUpdated;

    /// <summary>
    /// A subscription on the event bus using a lambda expression, kept so OnDisable can remove it.
    /// </summary>
    void OnEnable()
    {

        EventBus.Register<List<string>>(LocalizationEvents.OnLocalizedTextUpdated, onTextUpdated = (value) =>
        {
            // Events for other keys are ignored. A matching payload must hold at least
            // tokens.Count + 1 items; with two tokens, ["greeting", "Ann", "3"] sets token0 to Ann
            // and token1 to 3.
            if (localizedStringKey == value[0])
            {
                for (int i = 0; i < tokens.Count; i++)
                {
                    tokens[i].Value = value[i + 1];
                }
            }

        });
        localizedString.StringChanged += UpdateString;
    }

    void OnDisable()
    {
        localizedString.StringChanged -= UpdateString;
        EventBus.Unregister(LocalizationEvents.OnLocalizedTextUpdated, onTextUpdated);
    }

    void Awake()
    {
        textMeshProText = GetComponent<TMP_Text>();
        var result = LocalizationSettings.StringDatabase.GetTableEntry(localizedString.TableReference, localizedString.TableEntryReference);
        localizedStringKey = result.Entry.SharedEntry.Key;

        // Registers variables named token0 to tokenN-1 on the localized string so its text can
        // reference them. Awake runs before OnEnable, so the list is filled before any event can
        // arrive.
        for (int i = 0; i < numberOfTokens; i++)
        {
            var token = new StringVariable();
            localizedString.Add(string.Format(TokenStringTag, i), token);
            tokens.Add(token);
        }
    }

    void UpdateString(string newString)
    {
        textMeshProText.text = newString;
    }
}
