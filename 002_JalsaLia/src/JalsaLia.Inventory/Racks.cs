/*
 * Rack kinds and the fixed layout of each. GetRack builds a new RackType on each call, with a
 * name, sub-type and grid of columns and rows. It maps every unlisted value, NoRack included, to
 * an empty rack.
 */
namespace JalsaLia.Inventory
{
    public enum M6Racks
    {
        NoRack = 0,
        OneUpTo6Modules,
        M6_Rack_36PU,
        RACK_7NORMAL,
    }

    /// <summary>
    /// A rack, as a project stores it.
    /// </summary>
    public class RackType
    {
        public M6Racks Type { get; set; }
        public string ProductName { get; set; }
        public byte SubType { get; set; }
        /// <summary>
        /// Each listed rack has a single row, so FittingColumns is its number of places.
        /// </summary>
        public ushort FittingColumns { get; set; }
        public ushort FittintRows { get; set; }
    }

    public static class RackList
    {
        public static RackType GetRack(M6Racks type)
        {
            switch (type)
            {
                case M6Racks.M6_Rack_36PU:
                    return new RackType { Type = type, ProductName = "Rack 36 TE", SubType = 0, FittingColumns = 6, FittintRows = 1 };
                case M6Racks.RACK_7NORMAL:
                    return new RackType { Type = type, ProductName = "Rack 7 Plätze", SubType = 1, FittingColumns = 7, FittintRows = 1 };
                case M6Racks.OneUpTo6Modules:
                    return new RackType { Type = type, ProductName = "Rack 1-6", SubType = 0, FittingColumns = 6, FittintRows = 1 };
                // Any value not listed, including one cast from a plain number, ends up here. Type
                // becomes NoRack with a 0 by 0 grid, so callers never get null.
                default:
                    return new RackType { Type = M6Racks.NoRack, ProductName = "", FittingColumns = 0, FittintRows = 0 };
            }
        }
    }
}
