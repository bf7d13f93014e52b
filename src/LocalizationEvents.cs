/*
 * Names the event that update nodes raise and localizers listen for.
 */
using UnityEngine;

public static class LocalizationEvents
{
    public static string OnLocalizedTextUpdated = "OnLocalizedTextUpdated";
}
