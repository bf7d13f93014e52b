// Plain stand-in for Unity Localization, which cannot run here; SmartFormat formats the strings.
using System;
using System.Collections.Generic;
using System.Linq;
using SmartFormat;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.SmartFormat.PersistentVariables;
using UnityEngine.Localization.Tables;

namespace UnityEngine.Localization
{
    public class LocalizedString
    {
        readonly Dictionary<string, StringVariable> variables = new();
        Action<string> stringChanged;

        public string TableReference;
        public string TableEntryReference;

        // A new subscriber gets the current string at once.
        public event Action<string> StringChanged
        {
            add
            {
                stringChanged += value;
                value(GetLocalizedString());
            }
            remove
            {
                stringChanged -= value;
            }
        }

        public void Add(string name, StringVariable variable)
        {
            variables.Add(name, variable);
            variable.ValueChanged += () => stringChanged?.Invoke(GetLocalizedString());
        }

        string GetLocalizedString()
        {
            var values = variables.ToDictionary(variable => variable.Key, variable => variable.Value.Value);
            return LocalizationSettings.StringDatabase.GetLocalizedString(TableReference, TableEntryReference, new List<object> { values });
        }
    }
}

namespace UnityEngine.Localization.SmartFormat.PersistentVariables
{
    public class StringVariable
    {
        string value = "";

        public event Action ValueChanged;

        public string Value
        {
            get => value;
            set
            {
                this.value = value;
                ValueChanged?.Invoke();
            }
        }
    }
}

namespace UnityEngine.Localization.Tables
{
    public class SharedTableEntry
    {
        public string Key;
    }

    public class StringTableEntry
    {
        public SharedTableEntry SharedEntry;
        public string Value;
    }
}

namespace UnityEngine.Localization.Settings
{
    public static class LocalizationSettings
    {
        public static LocalizedStringDatabase StringDatabase { get; } = new();
    }

    public class LocalizedStringDatabase
    {
        readonly Dictionary<(string, string), StringTableEntry> entries = new();

        // Unity loads the tables from the project's assets.
        public void AddEntry(string table, string key, string text)
        {
            entries[(table, key)] = new StringTableEntry { SharedEntry = new SharedTableEntry { Key = key }, Value = text };
        }

        public (string Table, StringTableEntry Entry) GetTableEntry(string table, string key)
        {
            return (table, entries[(table, key)]);
        }

        public string GetLocalizedString(string table, string key, IList<object> arguments)
        {
            // Every entry is formatted with SmartFormat here, while Unity formats an entry with
            // SmartFormat only when that entry is marked Smart.
            return Smart.Format(GetTableEntry(table, key).Entry.Value, arguments.ToArray());
        }
    }
}
