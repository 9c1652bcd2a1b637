/*
 * One redundant area: id fixed at creation; start, size and FromDevDesc changeable.
 */
namespace PELTELOR.ElreVia.Redundancy
{
    public class RedundantArea : IRedundantArea
    {
        public long Id { get; init; }
        public string Start { get; set; }
        public long Size { get; set; }
        public bool FromDevDesc { get; set; }
    }
}
