// Stand-in for AutoCAD: the Autodesk.AutoCAD.Runtime types OpenHelp uses, and a host that loads a plug-in and runs its commands.
using System;
using System.Linq;
using System.Reflection;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    public enum CommandFlags { Session }

    public class CommandMethodAttribute : Attribute
    {
        public string Name;
        /// <summary>
        /// The flags argument is ignored in this stub, unlike AutoCAD, which registers the command
        /// according to these flags.
        /// </summary>
        public CommandMethodAttribute(string name, CommandFlags flags)
        {
            Name = name;
        }
    }

    static class Host
    {
        static void Main(string[] args)
        {
            Type[] types = Assembly.LoadFrom(args[0]).GetTypes();
            IExtensionApplication app = (IExtensionApplication)Activator.CreateInstance(types.First(typeof(IExtensionApplication).IsAssignableFrom));
            app.Initialize();
            string name;
            while ((name = Console.ReadLine()) != null)
            {
                MethodInfo method = types.SelectMany(t => t.GetMethods()).FirstOrDefault(m => string.Equals(m.GetCustomAttribute<CommandMethodAttribute>()?.Name, name, StringComparison.OrdinalIgnoreCase));
                if (method == null)
                    Console.WriteLine("Unknown command \"" + name + "\".");
                else
                    method.Invoke(Activator.CreateInstance(method.DeclaringType), null);
            }
            app.Terminate();
        }
    }
}
