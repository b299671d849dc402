// Plain stand-in for the BepInEx mod loader: only the members that the plugin uses.
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BepInPlugin : Attribute
    {
        /// <summary>
        /// Discards its arguments, unlike BepInEx, which stores them as the GUID, Name and Version
        /// properties.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency = 1 }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags) { }
    }

    public abstract class BaseUnityPlugin
    {
        protected ManualLogSource Logger { get; } = new ManualLogSource();
    }

    public sealed class ManualLogSource
    {
        public void LogInfo(string message) => Console.WriteLine("[Info] " + message);
        public void LogWarning(string message) => Console.WriteLine("[Warning] " + message);
        public void LogError(string message) => Console.WriteLine("[Error] " + message);
    }
}
