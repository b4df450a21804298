// Stand-in for MelonLoader, the mod loader: only the members that the mod and its host's part use.
using System;

namespace MelonLoader
{
    public abstract class MelonMod
    {
        public virtual void OnUpdate()
        {
        }
    }

    public class MelonInfoAttribute : Attribute
    {
        public Type Type { get; }
        public string Name { get; }
        public string Version { get; }
        public string Author { get; }
        public string DownloadLink { get; }

        public MelonInfoAttribute(Type type, string name, string version, string author, string downloadLink = null)
        {
            Type = type;
            Name = name;
            Version = version;
            Author = author;
            DownloadLink = downloadLink;
        }
    }

    public class MelonGameAttribute : Attribute
    {
        /// <summary>
        /// This stub drops both arguments, unlike MelonLoader, which keeps them as the Developer
        /// and Name properties.
        /// </summary>
        public MelonGameAttribute(string developer = null, string name = null)
        {
        }
    }
}
