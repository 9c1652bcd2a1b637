using Xunit;

// The host's ObjectManager is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELTELOR.ElreVia.Redundancy.Tests
{
    internal static class Projects
    {
        private static int s_nLastHandle;

        /// <summary>
        /// A project handle that no other test uses.
        /// </summary>
        public static int NewHandle() => ++s_nLastHandle;
    }
}
