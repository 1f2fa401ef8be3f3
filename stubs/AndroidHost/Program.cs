// Part of the Android host stand-in: the console phone. Usage: AndroidHost [--data DIR] [--app PATH] < commands
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace AndroidHost
{
    public static class Program
    {
        // An app assembly given by path brings its own dependencies (its deps.json: NuGet packages, native SQLite).
        static Assembly Load(string path)
        {
            var resolver = new AssemblyDependencyResolver(path);
            var dir = Path.GetDirectoryName(path);
            AssemblyLoadContext.Default.Resolving += (ctx, name) =>
                (resolver.ResolveAssemblyToPath(name) ?? Path.Combine(dir, name.Name + ".dll")) is string p && File.Exists(p) ? ctx.LoadFromAssemblyPath(p) : null;
            AssemblyLoadContext.Default.ResolvingUnmanagedDll += (asm, name) =>
                resolver.ResolveUnmanagedDllToPath(name) is string p ? NativeLibrary.Load(p) : IntPtr.Zero;
            return AssemblyLoadContext.Default.LoadFromAssemblyPath(path);
        }

        public static int Main(string[] args)
        {
            string data = Path.Combine(AppContext.BaseDirectory, "data"), app = null;
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--app") app = args[++i];
            }
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            using var device = new Device(data, app != null ? Load(Path.GetFullPath(app)) : null);
            bool started = false;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var cmd = line.Trim();
                if (cmd.Length == 0 || cmd.StartsWith("#")) continue;
                if (!started && !cmd.StartsWith("start") && !cmd.StartsWith("set")) { Console.WriteLine("> start"); Console.Write(device.Run("start")); started = true; }
                if (cmd.StartsWith("start")) started = true;
                Console.WriteLine("> " + cmd);
                Console.Write(device.Run(cmd));
                Console.Out.Flush();
                if (cmd == "quit") return 0;
            }
            if (!started) { Console.WriteLine("> start"); Console.Write(device.Run("start")); }
            return 0;
        }
    }
}
