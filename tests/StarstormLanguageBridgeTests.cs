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

    [Fact]
    public void AwakeRegistersTheLanguagesFolder()
    {
        Awake();
        Assert.Contains(Path.Combine(AppContext.BaseDirectory, "languages", "pt-BR", "tokens.json"), LanguageFileLoader.RegisteredFiles);
    }
}
