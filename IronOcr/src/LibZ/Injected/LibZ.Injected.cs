/*
 * Runs one-time startup: the first Initialize call claims an atomic flag and then runs three setup
 * steps in order, while later calls return at once.
 */
using System.Threading;

namespace LibZ.Injected
{
    internal class LibZInitializer
    {
        private static int _initialized;

        public static void Initialize()
        {
            // Swaps 0 for 1 and returns the old value, so only one caller, even across threads,
            // ever sees 0 and continues.
            var initialized = Interlocked.CompareExchange(ref _initialized, 1, 0);
            if (initialized != 0)
                return;
            
            InitializeAsmZ();
            InitializeLibZ();
            InitializeDecoders();
        }

        static void InitializeAsmZ()
        {
            AsmZResolver.Initialize();
        }

        static void InitializeLibZ()
        {
            
        }

        static void InitializeDecoders()
        {
            
        }
    }
}
