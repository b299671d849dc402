// Does the host's part: BepInEx creates the plugin and calls Awake; MSU then formats a token.
using System;
using System.Linq;
using System.Reflection;
using MSU;

// Runs the plugin's private Awake on a fresh instance, prints the language files it registered,
// and, when given a token and a string, prints what MSU's non-public FormatString makes of them.
typeof(StarstormLanguageBridge).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new StarstormLanguageBridge(), null);
foreach (string file in LanguageFileLoader.RegisteredFiles) Console.WriteLine(file);
if (args.Length >= 2)
{
    // Arguments after the second become format tokens, and the literal word null gives a null
    // entry in their place.
    FormatTokenAttribute[] formattingArray = args.Skip(2).Select(value => value == "null" ? null : new FormatTokenAttribute(value)).ToArray();
    MethodInfo format = typeof(LanguageFileLoader).Assembly.GetType("MSU.FormatTokenManager").GetMethod("FormatString", BindingFlags.Static | BindingFlags.NonPublic);
    try
    {
        Console.WriteLine(format.Invoke(null, new object[] { args[0], args[1], formattingArray }));
    }
    catch (TargetInvocationException exception)
    {
        Console.WriteLine("Could not format " + args[0] + ": " + exception.InnerException.Message);
    }
}
