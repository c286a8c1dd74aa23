using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace TORREBEX.Tools {
    /// <summary>
    /// The static field keeps the mutex referenced so it stays held until released.
    /// </summary>
    public class SingleInstance {
        // Needed to keep instance till application exits
        public static Mutex NewMutex;

        /// <summary>
        /// Create the mutex with a name derived from the entry assembly
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateMutex() {
            return CreateMutex(Assembly.GetEntryAssembly().FullName + Localization.StringTable.GetString(33952));
        }

        /// <summary>
        /// Create the mutex. return true if it is the only instance
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateMutex(string name) {
            // A null or empty name falls back to the entry assembly's full name, so copies of one
            // application build share a mutex.
            if(string.IsNullOrEmpty(name)) name = Assembly.GetEntryAssembly().FullName + Localization.StringTable.GetString(33962);
            
            bool createdNew;
            // The out value is true only when this call created the named mutex, so true means
            // this copy is the first; initialOwner true also makes this thread its owner.
            NewMutex = new Mutex(true, name, out createdNew);
            return createdNew;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReleaseMutex() {
            // Closing drops this copy's handle; the name lives while any handle is open.
            if (NewMutex != null) { NewMutex.Close(); }
        }
    }
}
