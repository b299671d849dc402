/*
 * Registers this plugin's "languages" folder with Moonstorm Shared Utils, after first hooking
 * MSU's internal token formatter through Harmony. Awake looks up FormatTokenManager.FormatString
 * by reflection and installs RepairTokenFormatting as a prefix, which adjusts the text or format
 * attributes of a few Starstorm 2 tokens before the original method runs. If either method is not
 * found, only a warning is logged and registration still goes ahead.
 */
using System;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using MSU;

[BepInPlugin("torrenix.starstorm2.languagebridge", "Starstorm 2 Language Pack integration", "1.0.0")]
[BepInDependency("com.TeamMoonstorm.MSU", BepInDependency.DependencyFlags.HardDependency)]
[BepInDependency("com.TeamMoonstorm.Starstorm2", BepInDependency.DependencyFlags.HardDependency)]
public sealed class StarstormLanguageBridge : BaseUnityPlugin
{
    private void Awake()
    {
        // One try covers both steps, so an exception thrown while patching also skips the language
        // registration and ends in the error log.
        try
        {
            Type formatTokenManager = typeof(LanguageFileLoader).Assembly.GetType("MSU.FormatTokenManager", false);
            MethodInfo format = formatTokenManager?.GetMethod("FormatString", BindingFlags.Static | BindingFlags.NonPublic);
            MethodInfo repair = typeof(StarstormLanguageBridge).GetMethod(nameof(RepairTokenFormatting), BindingFlags.Static | BindingFlags.NonPublic);
            if (format != null && repair != null)
            {
                new Harmony("torrenix.starstorm2.languagebridge").Patch(format, prefix: new HarmonyMethod(repair));
            }
            else Logger.LogWarning("Tranquilizer formatting compatibility patch unavailable.");
            LanguageFileLoader.AddLanguageFilesFromMod(this, "languages");
            Logger.LogInfo("Language files registered with Moonstorm Shared Utils.");
        }
        catch (Exception exception)
        {
            Logger.LogError("Could not register language files: " + exception);
        }
    }

    /// <summary>
    /// As a void Harmony prefix, it never stops the original formatter from running. The ref
    /// parameters, matched by name to the original's, pass the changed value and array on to it.
    /// </summary>
    private static void RepairTokenFormatting(string token, ref string value, ref FormatTokenAttribute[] formattingArray)
    {
        // An array of exactly [null, X] becomes [X], so X supplies placeholder {0}.
        if (token == "SS2_BANDIT_TRANQ_GUN_DESC" && formattingArray != null && formattingArray.Length == 2 && formattingArray[0] == null && formattingArray[1] != null)
            formattingArray = new[] { formattingArray[1] };
        // Renumbers the placeholder so it reads the first format attribute; for example "{230}"
        // becomes "{0}".
        if (token == "SS2_NEMMANDO_PRIMARY_BLADE_DESCRIPTION" && value.Contains("{230}")) value = value.Replace("{230}", "{0}");
        if (token == "SS2_NEMMANDO_SECONDARY_CONCUSSION_DESCRIPTION" && value.Contains("{180}")) value = value.Replace("{180}", "{0}");
        // Only text that still holds {2} and opens with the Portuguese or Russian armor sentence
        // is replaced, by text using just {0} and {1}. Any other language passes through
        // unchanged.
        if (token == "SS2_ITEM_RAINBOWROOT_DESC" && value.Contains("{2}"))
        {
            if (value.StartsWith("Ganhe <style=cIsUtility>{0} armadura</style>."))
                value = "<style=cIsUtility>3</style> galhos orbitam ao seu redor. O primeiro quebra após acumular dano igual a <style=cIsUtility>{0}%</style> da vida máxima ou receber <style=cIsUtility>{1}</style> golpes, concedendo 25% da vida máxima como barreira. Os seguintes quebram após 25% da vida máxima em dano ou 20 golpes. Os galhos recarregam em até 20 segundos; acúmulos aceleram a recarga, que é duas vezes mais rápida quando todos quebram.";
            else if (value.StartsWith("Даёт <style=cIsUtility>{0} брони</style>."))
                value = "Даёт <style=cIsUtility>3</style> вращающиеся ветви. Первая ломается после накопления урона в размере <style=cIsUtility>{0}%</style> максимального здоровья или после <style=cIsUtility>{1}</style> ударов, создавая барьер в 25% максимального здоровья. Следующие ломаются после урона в 25% максимального здоровья или 20 ударов. Ветви восстанавливаются не более чем за 20 секунд; стаки ускоряют восстановление, а когда все ветви сломаны, оно вдвое быстрее.";
        }
    }
}
