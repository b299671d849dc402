/*
 * Tests the plugin by running its private Awake through reflection and then calling MSU's
 * non-public FormatString. They check that the pt-BR tokens file from the languages folder gets
 * registered, and that four named tokens come out repaired in Portuguese and Russian. They also
 * check that other strings are formatted as usual or still fail.
 */
using System;
using System.IO;
using System.Reflection;
using MSU;
using Xunit;

public class StarstormLanguageBridgeTests
{
    private static void Awake()
    {
        typeof(StarstormLanguageBridge).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new StarstormLanguageBridge(), null);
    }

    private static string Format(string token, string value, params string[] values)
    {
        MethodInfo format = typeof(LanguageFileLoader).Assembly.GetType("MSU.FormatTokenManager").GetMethod("FormatString", BindingFlags.Static | BindingFlags.NonPublic);
        // Null entries in values stay null instead of becoming attributes, so a test can pass an
        // empty format token.
        return (string)format.Invoke(null, new object[] { token, value, Array.ConvertAll(values, v => v == null ? null : new FormatTokenAttribute(v)) });
    }

    [Fact]
    public void AwakeRegistersTheLanguagesFolder()
    {
        Awake();
        Assert.Contains(Path.Combine(AppContext.BaseDirectory, "languages", "pt-BR", "tokens.json"), LanguageFileLoader.RegisteredFiles);
    }

    [Fact]
    public void PatchedFormatStringRepairsTheFourTokens()
    {
        Awake();
        Assert.Equal("Dardo 150%", Format("SS2_BANDIT_TRANQ_GUN_DESC", "Dardo {0}%", null, "150"));
        Assert.Equal("Corta 230%", Format("SS2_NEMMANDO_PRIMARY_BLADE_DESCRIPTION", "Corta {230}%", "230"));
        Assert.Equal("Golpe 180%", Format("SS2_NEMMANDO_SECONDARY_CONCUSSION_DESCRIPTION", "Golpe {180}%", "180"));
        Assert.Contains(">35%</style> da vida máxima ou receber <style=cIsUtility>12<", Format("SS2_ITEM_RAINBOWROOT_DESC", "Ganhe <style=cIsUtility>{0} armadura</style>. {2}", "35", "12"));
        Assert.Contains(">35%</style> максимального здоровья или после <style=cIsUtility>12<", Format("SS2_ITEM_RAINBOWROOT_DESC", "Даёт <style=cIsUtility>{0} брони</style>. {2}", "35", "12"));
    }

    [Fact]
    public void PatchedFormatStringLeavesOtherInputAlone()
    {
        Awake();
        // A patched token with ordinary placeholders and matching values must format unchanged,
        // giving 10/20.
        Assert.Equal("10/20", Format("SS2_BANDIT_TRANQ_GUN_DESC", "{0}/{1}", "10", "20"));
        // The same token with English text that uses {2} and only two values must still throw. The
        // FormatException arrives inside the reflection wrapper. Unlike the Portuguese and Russian
        // strings above, this one is not repaired, so the repair depends on the string as well as
        // the token.
        TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => Format("SS2_ITEM_RAINBOWROOT_DESC", "Gain {0} armor for {2} seconds.", "50", "10"));
        Assert.IsType<FormatException>(error.InnerException);
    }
}
